using System;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A value to filter on
	/// </summary>
	[Newtonsoft.Json.JsonConverter(typeof(FilterValue.FilterValueConverter))]
	public class FilterValue
	{
		/// <summary>
		/// The type of the filter
		/// </summary>
		[Newtonsoft.Json.JsonProperty("type")]
		public Enums.FilterTypeEnum Type { get; set; }
		/// <summary>
		/// The value to filter on
		/// </summary>
		[Newtonsoft.Json.JsonProperty("value")]
		public string Value { get; set; }
		/// <summary>
		/// The type of comparison to use when filtering
		/// </summary>
		[Newtonsoft.Json.JsonProperty("comparator")]
		public Enums.FilterComparatorEnum Comparator { get; set; }


		/// <summary>
		/// converter
		/// </summary>
		private class FilterValueConverter : Utilities.JsonCreationConverter<FilterValue>
		{
			/// <summary>
			/// Creates the filter value matching the filter type
			/// </summary>
			protected override FilterValue Create(Type objectType, Newtonsoft.Json.Linq.JObject jObject)
			{
				// The "type" field is read as an integer, so the switch below only picks a
				// subclass when the client sends the enum's numeric value. A missing "type" makes
				// this call throw rather than fall through to the default.
				var filterType = (Enums.FilterTypeEnum)jObject.Value<int>("type");

				switch (filterType)
				{
					// Each case decides which extra JSON fields get populated after creation; a
					// type left out here comes back as a plain FilterValue and its subclass fields
					// are dropped.
					case Enums.FilterTypeEnum.ProfileItem:
						return new ProfileItemFilterValue();
					case Enums.FilterTypeEnum.DateCreated:
					// The three date types share one class, so each of them gets a TimeOption
					// field.
					case Enums.FilterTypeEnum.DeletedOn:
					case Enums.FilterTypeEnum.DateModified:
						return new DateFilterValue();
					case Enums.FilterTypeEnum.CreatedByUserID:
						return new CreatedByUserIDFilterValue();
						
					// Any other type, including numbers outside the enum, deserializes to the base
					// class with only type, value and comparator.
					default:
						return new FilterValue();
				}
			}
		}
	}
	/// <summary>
	/// Date filter
	/// </summary>
	public class DateFilterValue : FilterValue
	{
		/// <summary>
		/// The time option to use when filtering
		/// </summary>
		[Newtonsoft.Json.JsonProperty("timeOption")]
		public Enums.TimeEnum TimeOption { get; set; }
	}
	/// <summary>
	/// created by filter
	/// </summary>
	public class CreatedByUserIDFilterValue : FilterValue
	{
		/// <summary>
		/// The displayname of the user
		/// </summary>
		[Newtonsoft.Json.JsonProperty("displayName")]
		public string DisplayName { get; set; }
	}
	/// <summary>
	/// profile item filter
	/// </summary>
	public class ProfileItemFilterValue : FilterValue
	{
		/// <summary>
		/// The id of the profile item to apply the filter to
		/// </summary>
		[Newtonsoft.Json.JsonProperty("profileItemID")]
		public int ProfileItemID { get; set; }
		/// <summary>
		/// The time option to use when filtering
		/// </summary>
		[Newtonsoft.Json.JsonProperty("timeOption")]
		public Enums.TimeEnum TimeOption { get; set; }

	}

	/// <summary>
	/// The search filters to apply to a search
	/// </summary>
	public class FilterItem
	{
		/// <summary>
		/// The filter to apply for this item
		/// </summary>
		[Newtonsoft.Json.JsonProperty("filterCriteria")]
		public FilterValue FilterCriteria { get; set; }
		/// <summary>
		/// The additional search criteria to apply by using AND
		/// </summary>
		[Newtonsoft.Json.JsonProperty("andCriteria")]
		public List<FilterItem> AndCriteria { get; set; }
		/// <summary>
		/// The additional search criteria to apply by using OR
		/// </summary>
		[Newtonsoft.Json.JsonProperty("orCriteria")]
		public List<FilterItem> OrCriteria { get; set; }
		

	}
}
