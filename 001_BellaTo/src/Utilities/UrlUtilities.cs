using System.Linq;
using System.Net.Http;
using SharedLogic;
using Foundation;

namespace BellaTo.Utilities
{
    /// <summary>
    /// Class of utilities for managing application url's
    /// </summary>
    public static class UrlUtilities
    {

        /// <summary>
        /// Gets the query parameter from a URL string. e.g.. Passing in www.docvault.example/box?url=90 will return 90 if given url and 'url' as your param.
        /// </summary>
        /// <returns>The query parameter from URL.</returns>
        /// <param name="url">URL to parse.</param>
        /// <param name="paramName">The name of the param as a string.</param>
        public static string GetQueryParameter(string url, string paramName)
        {
			var queryItems = new NSUrlComponents(url).QueryItems;

			// QueryItems is null when the URL has no query.
			if (queryItems == null)
				return "";

            // A missing parameter gives an empty string. SingleOrDefault throws if the name
            // appears more than once.
            return queryItems.SingleOrDefault(i => i.Name == paramName)?.Value ?? "";
        }
    }
}
