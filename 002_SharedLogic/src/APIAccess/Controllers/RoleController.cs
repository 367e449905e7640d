/*
 * Reads and creates roles through the role endpoint: fetching one by its number, querying an
 * account's roles by type, or posting a new role to the base route.
 */
using UtopiaSharedClasses.Classes;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UtopiaSharedClasses.Enums;

namespace SharedLogic.APIAccess.Controllers
{
    public class RoleController : ControllerBase
    {
        public RoleController() : base("api/Role")
        {

        }

        public async Task<Role> Get(int id)
        {
            var url = string.Format("/{0}", id);
            return await this.SendAsync<Role>(HttpMethod.Get, url, null);
        }

        public async Task<IEnumerable<Role>> QueryAsync(int accountId, IEnumerable<RoleEnum> roleTypes, System.TimeSpan? requestTimeout = default(System.TimeSpan?))
        {
            // Role types are sent as integer values joined by commas, so values 2 and 5 give
            // roleTypes=2,5; an empty sequence sends an empty value, and a null one throws in
            // Select before any request.
            var url = string.Format("?accountId={0}&roleTypes={1}", accountId, string.Join(",", roleTypes.Select( i => ((int)i).ToString()).ToList()));
            return await this.SendAsync<IEnumerable<Role>>(HttpMethod.Get, url, null, requestTimeout);
        }

        public async Task<Role> Add(Role role)
        {
            return await this.SendAsync<Role>(HttpMethod.Post, null, role);
        }
    }
}
