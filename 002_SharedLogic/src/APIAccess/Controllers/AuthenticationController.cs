/*
 * Client for api/Authentication, where logging out is a DELETE on the route and any error status
 * is thrown as an exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace SharedLogic.APIAccess.Controllers
{
	public class AuthenticationController : ControllerBase
	{
		public AuthenticationController()
			: base("api/Authentication")
		{
			//empty
		}

		public async Task LogoutAsync()
		{
			await SendAsync(HttpMethod.Delete);
		}
	}
}
