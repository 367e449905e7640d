/*
 * Maps the shared alert type to an AppKit alert style; anything but Error or Warning gets the
 * informational style.
 */
using AppKit;
using SharedLogic.Enums;

namespace BellaTo.ExtensionMethods
{
	public static class AlertTypeEnumExtensions
	{
		public static NSAlertStyle ToNSAlertStyle(this AlertTypeEnum alertType)
		{
			switch (alertType)
			{
				case AlertTypeEnum.Error:
					return NSAlertStyle.Critical;
				case AlertTypeEnum.Warning:
					return NSAlertStyle.Warning;
				default:
					return NSAlertStyle.Informational;
			}
		}
	}
}
