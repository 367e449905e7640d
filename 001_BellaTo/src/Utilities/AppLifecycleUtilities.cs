using System;
using AppKit;
using System.Threading;
using System.Threading.Tasks;

namespace BellaTo.Utilities
{
    /// <summary>
    /// Managing the lifecycle of the application
    /// </summary>
    public static class AppLifecycleUtilities
    {
        #region Termination
        /// <summary>
        /// Shuts down the app asynchronously.
        /// </summary>
        /// <returns>The down app asynchronously.</returns>
        public static async Task ShutDownAppAsync()
        {
			var terminationLock = new SemaphoreSlim(1, 1);
			// Taken synchronously so the await below blocks. Nothing here releases it, so the task
			// stays pending after the window is asked to close.
			terminationLock.Wait();

			// Queued rather than run inline, so a call from the main thread does not wait on
			// itself.
			NSApplication.SharedApplication.BeginInvokeOnMainThread(() => {
                NSWindowUtilities.MainWindow.Close();   
            });

			await terminationLock.WaitAsync();
		}
        #endregion
    }
}
