/*
 * Asks the user for a quick link or URL and turns it into a URL the app accepts. Input is kept as
 * it is when it points into the configured endpoint, or to an HTTPS host under the domain constant
 * where the current access token is accepted. Otherwise the input is fetched once with redirects
 * turned off, and the response's Location header is checked in the same way. Any other outcome,
 * including an exception, shows an invalid-link warning and yields null.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using UtopiaSharedClasses.Classes;
using SharedLogic.PlatformSpecificManagers;
using SharedLogic.Classes;
using SharedLogic.Enums;

namespace SharedLogic.Managers
{
    public class QuickLinkManager
    {
        private const string TELDARIX_DOMAIN = "sybelix.net";

        private static QuickLinkManager _instance;
        private QuickLinkManager() { }

        public static QuickLinkManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new QuickLinkManager();
                return _instance;
            }
        }

        public async Task<string> GetQuickLinkFromUserAsync(string currentURL)
        {
            var response = await DialogManager.Instance.DisplayTextDialogAsync(new DisplayDialogRequest()
            {
                DefaultText = currentURL,
                Title = "Quick Link",
                Message = $"Please enter your quick link or url:",
                AlertType = AlertTypeEnum.Information,
                ShowCancelButton = true,
                IsModal = false
            });

            // Null means either that the user cancelled or that the link was rejected; callers
            // cannot tell these apart from the return value.
            return response.Response == DialogResponseEnum.Cancel ? null : await ConvertQuickLinkToUrlAsync(response.Text);
        }

        private async Task<string> ConvertQuickLinkToUrlAsync(string quickLinkUrl)
        {
            try
            {
                // A string that is not an absolute URI throws here, and the catch below shows the
                // warning.
                Uri url = new Uri(quickLinkUrl);
                if (await IsSameDomainAsync(url)) // First check if a valid url as is, i.e. it might not be a quick link
                    return quickLinkUrl;

                using HttpClientHandler handler = new HttpClientHandler()
                {
                    AllowAutoRedirect = false
                };
                using HttpClient client = new HttpClient(handler);
                using HttpResponseMessage response = await client.GetAsync(quickLinkUrl);

                // Check if there's a redirect address
                if(await IsSameDomainAsync(response.Headers.Location))
                    return response.Headers.Location.ToString();

                // Reached when neither the input nor its redirect target passes IsSameDomainAsync,
                // including a response with no Location header, which fails the check as a null
                // URI.
                await DisplayInvalidQuickLinkAlertAsync();
            }
            catch (Exception e)
            {
                await DisplayInvalidQuickLinkAlertAsync();
                Serilog.Log.Error(e, "INVALID_QUICK_LINK_ERROR");
            }

            return null;
        }

        /// <summary>
        /// A URI passes in one of two ways. Either its absolute form starts with EndpointUrl
        /// followed by /#, or it is HTTPS on the domain constant or one of its subdomains and the
        /// authentication call succeeds. The leading dot in the suffix test stops a host that
        /// merely ends in the same letters from matching.
        /// </summary>
        private async Task<bool> IsSameDomainAsync(Uri url)
        {
            return url?.AbsoluteUri.StartsWith(SettingsManager.Instance.EndpointUrl + "/#") == true ||
                (url?.Scheme == Uri.UriSchemeHttps && (url.Host == TELDARIX_DOMAIN || url.Host.EndsWith("." + TELDARIX_DOMAIN)) && await ValidateAuthenticatedAsync(url)); 
        }

        /// <summary>
        /// Sends the current access token to the host's authentication endpoint and counts any body
        /// that deserializes to a non-null AuthUser as success. GetAccessTokenAsync throws when no
        /// one is signed in, and the caller's catch turns that into the warning.
        /// </summary>
        private async Task<bool> ValidateAuthenticatedAsync(Uri uri)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri.Scheme + "://" + uri.Host + "/api/Authentication");
            request.Headers.Add("Authorization", $"Bearer {await SessionManager.Instance.GetAccessTokenAsync()}");
            using HttpClient client = new HttpClient();
            using HttpResponseMessage response = await client.SendAsync(request);
            return JsonConvert.DeserializeObject<AuthUser>(await response.Content.ReadAsStringAsync()) != null;
        }

        private async Task DisplayInvalidQuickLinkAlertAsync()
        {
            await DialogManager.Instance.DisplayAlertDialogAsync(new DisplayDialogRequest()
            {
                Title = "Invalid Quick Link",
                Message = $"The quick link or url you have entered is invalid",
                AlertType = AlertTypeEnum.Warning,
                IsModal = true
            });
        }
    }
}
