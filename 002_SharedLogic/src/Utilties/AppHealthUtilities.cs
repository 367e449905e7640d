using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace SharedLogic.Utilties
{
    public static class AppHealthUtilities
    {
        /// <summary>
        /// True when any server answers at url, whatever its status; false when none does.
        /// </summary>
        public static async Task<bool> CanConnectAsync(string url)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    await httpClient.GetAsync(url);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
