using System.Collections.Generic;
using Newtonsoft.Json;
using SharedLogic.Classes;

namespace BellaTo.WebClientInteropTools
{
    /// <summary>
    /// Scripts the Mac client runs in the web client's page, on its global webClient object.
    /// </summary>
    public static class WebClientInteropScripts
    {
        /// <summary>
        /// The bridge through which the web client posts a message to the native side.
        /// </summary>
        public static string GetSetupNativeInteropScript()
        {
            return "window.nativeInterop = { postMessage: function (name, body) { window.webkit.messageHandlers[name].postMessage(body === undefined ? '' : body); } };";
        }

        public static string GetSetZoomScript(double zoom)
        {
            return $"webClient.setZoom({JsonConvert.SerializeObject(zoom)});";
        }

        public static string GetShowAboutDialogScript()
        {
            return "webClient.showAboutDialog();";
        }

        public static string GetNavigateToNodeScript(string nodeID)
        {
            return $"webClient.navigateToNode({JsonConvert.SerializeObject(nodeID)});";
        }

        public static string GetAddFilesToStoreAreaScript(IEnumerable<FileItem> fileItems)
        {
            return $"webClient.addFilesToStoreArea({JsonConvert.SerializeObject(fileItems)});";
        }
    }
}
