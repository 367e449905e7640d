/*
 * Sets the global Serilog logger to write enriched exception details to a daily file and the
 * console, adding Application Insights only when a key is given.
 */
using Serilog;
using Serilog.Exceptions;
using Serilog.Sinks.ApplicationInsights;
using SharedLogic.Utilities;
using System;
using System.IO;

namespace SharedLogic.Configuration
{
	public static class SerilogConfiguration
	{
		public static void Initialize(string appInsightsKey = null)
		{
			// Each daily file is capped at 1 GiB, with no extra roll when the cap is reached, and
			// 31 files are kept.
			var serilogConfiguration = new LoggerConfiguration()
				.Enrich.WithExceptionDetails()
				.WriteTo.File(path: Path.Combine(FileUtilities.LOGS_DIRECTORY_PATH, "log.txt"),
							  fileSizeLimitBytes: 1_073_741_824,
							  outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
							  rollingInterval: RollingInterval.Day,
							  rollOnFileSizeLimit: false,
							  retainedFileCountLimit: 31)
				.WriteTo.Console(outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}");
			if (!string.IsNullOrEmpty(appInsightsKey))
			{
				serilogConfiguration = serilogConfiguration.WriteTo.ApplicationInsights(appInsightsKey, TelemetryConverter.Events);
			}
			Log.Logger = serilogConfiguration.CreateLogger();
		}
	}
}
