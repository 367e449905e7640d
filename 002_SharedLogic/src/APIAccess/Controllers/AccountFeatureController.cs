/*
 * Typed client for the api/AccountFeature route, whose single GET returns the account's features
 * as a list deserialized from the JSON reply.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;

namespace SharedLogic.APIAccess.Controllers
{
	public class AccountFeatureController : ControllerBase
	{
		public AccountFeatureController()
			: base("api/AccountFeature")
		{
			//empty
		}

		public async Task<List<AccountFeature>> GetAsync()
		{
			return await SendAsync<List<AccountFeature>>(HttpMethod.Get);
		}
	}
}
