using Newtonsoft.Json;
using SharedLogic.Classes;
using System;
using System.Collections.Generic;

namespace SharedLogic.Utilities
{
    /// <summary>
    /// Scripts every desktop client runs in the web client's page, on its global webClient object;
    /// values are JSON-encoded.
    /// </summary>
    public static class SharedWebClientScripts
    {
        public static string GetInitialScript(string clientId, string clientSecret, Version version)
        {
            return $"webClient.initialize({JsonConvert.SerializeObject(clientId)}, {JsonConvert.SerializeObject(clientSecret)}, {JsonConvert.SerializeObject(version.ToString())});";
        }

        /// <summary>
        /// The script's result is the nodes' JSON text.
        /// </summary>
        public static string GetGetNodesScript(IEnumerable<string> nodeIDs)
        {
            return $"webClient.getNodes({JsonConvert.SerializeObject(nodeIDs)});";
        }

        public static string GetUIModelUpdateScript(IEnumerable<NodeModel> nodes)
        {
            return $"webClient.updateNodes({JsonConvert.SerializeObject(nodes)});";
        }

        public static string GetRemoveFileFromStoreAreaScript(IEnumerable<FileItem> fileItems)
        {
            return $"webClient.removeFilesFromStoreArea({JsonConvert.SerializeObject(fileItems)});";
        }

        public static string GetGoToUrlScript(string url)
        {
            return $"webClient.goToUrl({JsonConvert.SerializeObject(url)});";
        }
    }
}
