using System;
using UtopiaSharedClasses.Utilities;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A time
	/// </summary>
	public class TimeInterval
	{
		/// <summary>
		/// The time to use
		/// </summary>
		public System.DateTime Time { get; set; }
		/// <summary>
		/// The text to display
		/// </summary>
		public string Text { get; set; }

		/// <summary>
		/// Constructor
		/// </summary>
		public TimeInterval(int hours = 0, int minutes = 0)
		{
			// Starts from DateTime's default (midnight, day one), so Time carries only the offset;
			// for example hours 25 rolls into the next day and the text shows 01:00.
			var startTime = new DateTime();

			startTime = startTime.AddHours(hours);
			startTime = startTime.AddMinutes(minutes);

			Time = startTime;
			Text = $"{startTime.Hour:00}" + ":" + $"{startTime.Minute:00}";
		}
	}
}
