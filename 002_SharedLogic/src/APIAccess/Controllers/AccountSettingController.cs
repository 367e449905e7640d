/*
 * Typed client for api/AccountSetting: GetAsync sends a GET on the route with no extension and
 * deserializes the reply into AccountSettings items.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;

namespace SharedLogic.APIAccess.Controllers
{
	public class AccountSettingController : ControllerBase
	{
		public AccountSettingController()
			: base("api/AccountSetting")
		{
			//empty
		}

		public async Task<IEnumerable<AccountSettings>> GetAsync()
		{
			return await SendAsync<IEnumerable<AccountSettings>>(HttpMethod.Get);
		}
	}
}
