using AppKit;
using Foundation;
using ObjCRuntime;

namespace BellaTo
{
	static class MainClass
	{
		static void Main(string[] args)
		{
			Configuration.SerilogConfiguration.Configure();

			NSApplication.Init();

			NSApplication.Main(args);
		}
	}
}
