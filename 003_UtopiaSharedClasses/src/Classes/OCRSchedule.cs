/*
 * Plain data holder with no logic: the schedule type defaults to AllDay, and both times default to
 * DateTime.MinValue.
 */
using UtopiaSharedClasses.Enums;

namespace UtopiaSharedClasses.Classes
{
	public class OCRSchedule
	{
		public ScheduleType ScheduleType { get; set; } = ScheduleType.AllDay;
		public System.DateTime StartTime { get; set; } = System.DateTime.MinValue;
		public System.DateTime StopTime { get; set; } = System.DateTime.MinValue;
	}
}
