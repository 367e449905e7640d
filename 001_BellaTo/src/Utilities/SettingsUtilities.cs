/*
 * Persists the main window frame in SettingsManager as a comma-separated X,Y,Width,Height string
 * and restores it on a later launch; both methods touch the window on the main thread and log
 * errors rather than rethrow them.
 */
using System;
using Serilog;
using AppKit;
using SharedLogic.Managers;

namespace BellaTo.Utilities
{
    public static class SettingsUtilities
    {
        /// <summary>
        /// Saves the main window placement value taken from the client window.
        /// </summary>
        public static void SaveMainWindowPlacementValue()
        {
            NSApplication.SharedApplication.InvokeOnMainThread(() => {
                try
                {
                    var frame = NSWindowUtilities.MainWindow.Frame;

                    // Example: a frame at origin 100,200 sized 800x600 is saved as
                    // "100,200,800,600", the order SetMainWindowPlacementValue reads back.
                    SettingsManager.Instance.MainWindowPlacement = $"{frame.X},{frame.Y},{frame.Width},{frame.Height}";
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "SAVE_MAIN_WINDOW_PLACEMENT_ERROR");
                }
			});
        }

        /// <summary>
        /// Sets the main window placement value to save last session window size 
        /// </summary>
        public static void SetMainWindowPlacementValue()
        {
            try
            {
                // An empty or missing setting leaves the window's current frame untouched.
                if (!string.IsNullOrEmpty(SettingsManager.Instance.MainWindowPlacement))
                {
                    var mainWindowPlacementValues = SettingsManager.Instance.MainWindowPlacement.Split(',');

                    NSApplication.SharedApplication.InvokeOnMainThread(() =>
                    {
						// Indexes 0 and 1 are the origin and 2 and 3 the size, matching the saved
						// order; the final true asks the window to redisplay.
						NSWindowUtilities.MainWindow.SetFrame(
							new CoreGraphics.CGRect(
								new CoreGraphics.CGPoint(float.Parse(mainWindowPlacementValues[0]),
								                         float.Parse(mainWindowPlacementValues[1])),
								new CoreGraphics.CGSize(float.Parse(mainWindowPlacementValues[2]),
								                         float.Parse(mainWindowPlacementValues[3]))),
							true);
                    });
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "SET_MAIN_WINDOW_PLACEMENT_ERROR");
            }
        }
    }
}
