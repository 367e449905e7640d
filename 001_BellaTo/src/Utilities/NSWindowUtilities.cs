/*
 * Returns the app's first window as the main window; indexing throws when no window is open.
 */
using AppKit;

namespace BellaTo.Utilities
{
    public static class NSWindowUtilities
    {
        public static NSWindow MainWindow
        {
            get
            {
				return NSApplication.SharedApplication.DangerousWindows [0];
            }
        }
    }
}
