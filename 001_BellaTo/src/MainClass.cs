/*
 * Initializes Serilog before AppKit starts, so all later startup code can log.
 */
using AppKit;
using Foundation;

namespace BellaTo
{
	static class MainClass
	{
		static void Main(string[] args)
		{
			SharedLogic.Configuration.SerilogConfiguration.Initialize();

			NSApplication.Init();

			NSApplication.Main(args);
		}
	}
}
