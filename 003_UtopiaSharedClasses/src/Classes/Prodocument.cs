using System;
using System.Collections.Generic;

namespace UtopiaSharedClasses.Classes
{
	/// <summary>
	/// A profile 
	/// </summary>
	public class Profile
	{
		/// <summary>
		/// The id of the profile
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public int Id { get; set; }
		/// <summary>
		/// the id of the account
		/// </summary>
		[Newtonsoft.Json.JsonProperty("accountID")]
		public int AccountID { get; set; }
		/// <summary>
		/// The name of the profile
		/// </summary>
		[Newtonsoft.Json.JsonProperty("name")]
		public string Name { get; set; }
		/// <summary>
		/// A value indicating if the profile has been deleted
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isDeleted")]
		public bool IsDeleted { get; set; }
		/// <summary>
		/// A collection of profile items
		/// </summary>
		[Newtonsoft.Json.JsonProperty("profileItems")]
		public System.Collections.Generic.List<ProfileItem> ProfileItems { get; set; }
	}
	/// <summary>
	/// A request linking a profile and a node
	/// </summary>
	public class NodeProdocumentRequest
	{
		/// <summary>
		/// The id of the profile
		/// </summary>
		[Newtonsoft.Json.JsonProperty("profileID")]
		public int ProfileID { get; set; }
		/// <summary>
		/// The id of the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeID")]
		public long NodeID { get; set; }
	}
	/// <summary>
	/// A node profile
	/// </summary>
	public class NodeProfile
	{
		/// <summary>
		/// The id of the profile attached to the node, may be null
		/// </summary>
		[Newtonsoft.Json.JsonProperty("profileID")]
		public int? ProfileID { get; set; }
		/// <summary>
		/// The id of the node
		/// </summary>
		[Newtonsoft.Json.JsonProperty("nodeID")]
		public long NodeID { get; set; }
		/// <summary>
		/// The id of the account
		/// </summary>
		[Newtonsoft.Json.JsonProperty("accountID")]
		public int AccountID { get; set; }
		/// <summary>
		/// The name of the profile
		/// </summary>
		[Newtonsoft.Json.JsonProperty("profileName")]
		public string ProfileName { get; set; }
		/// <summary>
		/// A collection of profile items
		/// </summary>
		[Newtonsoft.Json.JsonProperty("profileItems")]
		public System.Collections.Generic.List<ProfileItem> ProfileItems { get; set; }
		/// <summary>
		/// A value indicating if the profile is inherited from its parents
		/// </summary>
		[Newtonsoft.Json.JsonProperty("inherited")]
		public bool Inherited { get; set; }
		/// <summary>
		/// If the user has access to the profile node, this value indicates the node ID of the profile node.
		/// </summary>
		[Newtonsoft.Json.JsonProperty("profileNodeId")]
		public long? ProfileNodeId { get; set; }
	}
	/// <summary>
	/// A profile item
	/// </summary>
	public class ProfileItem
	{
		/// <summary>
		/// The identity
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public int Id { get; set; }
		/// <summary>
		/// The account id
		/// </summary>
		[Newtonsoft.Json.JsonProperty("accountID")]
		public int AccountID { get; set; }
		/// <summary>
		/// The name of the item
		/// </summary>
		[Newtonsoft.Json.JsonProperty("name")]
		public string Name { get; set; }
		/// <summary>
		/// The data type
		/// </summary>
		[Newtonsoft.Json.JsonProperty("type")]
		public Enums.ProfileItemTypeEnum Type { get; set; }
		/// <summary>
		/// The value of the item
		/// </summary>
		[Newtonsoft.Json.JsonProperty("value")]
		public string Value { get; set; }
		/// <summary>
		/// A value indicating if the item is required
		/// </summary>
		[Newtonsoft.Json.JsonProperty("required")]
		public bool Required { get; set; }
		/// <summary>
		/// The id of the join
		/// </summary>
		[Newtonsoft.Json.JsonProperty("joinID")]
		public int JoinID { get; set; }
		/// <summary>
		/// The value id
		/// </summary>
		[Newtonsoft.Json.JsonProperty("valueID")]
		public long ValueID { get; set; }
		/// <summary>
		/// A value indicating if the item should be included
		/// </summary>
		[Newtonsoft.Json.JsonProperty("include")]
		public bool Include { get; set; }
		/// <summary>
		/// The position in the profile
		/// </summary>
		[Newtonsoft.Json.JsonProperty("position")]
		public int? Position { get; set; }
		/// <summary>
		/// The id of the preset value if there is one
		/// </summary>
		[Newtonsoft.Json.JsonProperty("presetValueID")]
		public int? PresetValueID { get; set; }
		/// <summary>
		/// A collection of preset values
		/// </summary>
		[Newtonsoft.Json.JsonProperty("presetValues")]
		public System.Collections.Generic.List<ProfileItemPresetValue> PresetValues { get; set; }
		/// <summary>
		/// Hidden character configuration id
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hiddenCharacterID")]
		public long? HiddenCharacterID { get; set; }
		/// <summary>
		/// The character configuration
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hiddenCharacters")]
		public ProfileItemHiddenCharacterConfiguration HiddenCharacters { get; set; }
		/// <summary>
		/// A value indicating if the item is visible
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isVisible")]
		public bool IsVisible { get; set; }
		/// <summary>
		/// A value indicating if the item has been deleted
		/// </summary>
		[Newtonsoft.Json.JsonProperty("isDeleted")]
		public bool IsDeleted { get; set; }
		/// <summary>
		/// The profile id
		/// </summary>
		[Newtonsoft.Json.JsonProperty("profileID")]
		public int? ProfileID { get; set; }

		/// <summary>
		/// The visible decimal places
		/// </summary>
		[Newtonsoft.Json.JsonProperty("visibleDecimalPlaces")]
		public int? VisibleDecimalPlaces { get; set; }
	}
	/// <summary>
	/// A preset value for a dropdown profile item
	/// </summary>
	public class ProfileItemPresetValue
	{
		/// <summary>
		/// The id of the preset value
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public int Id { get; set; }
		/// <summary>
		/// The value
		/// </summary>
		[Newtonsoft.Json.JsonProperty("value")]
		public string Value { get; set; }
		/// <summary>
		/// The position in the list
		/// </summary>
		[Newtonsoft.Json.JsonProperty("order")]
		public int Order { get; set; }
	}
	/// <summary>
	/// a profile item hidden character configuration
	/// </summary>
	public class ProfileItemHiddenCharacterConfiguration
	{
		/// <summary>
		/// The id of the configuration
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public long Id { get; set; }
		/// <summary>
		/// A value indicating if specified characters should be hidden
		/// </summary>
		[Newtonsoft.Json.JsonProperty("hideSpecifiedCharacters")]
		public bool HideSpecifiedCharacters { get; set; }
		/// <summary>
		/// A value indicating how many characters to hide after the beginning
		/// </summary>
		[Newtonsoft.Json.JsonProperty("fromBeginning")]
		public int? FromBeginning { get; set; }
		/// <summary>
		/// A value indicating how many characters to hide before the end
		/// </summary>
		[Newtonsoft.Json.JsonProperty("fromEnd")]
		public int? FromEnd { get; set; }
		/// <summary>
		/// A collection of character ranges
		/// </summary>
		[Newtonsoft.Json.JsonProperty("characterRanges")]
		public System.Collections.Generic.List<ProfileItemHiddenCharacterRange> CharacterRanges { get; set; }
	}
	/// <summary>
	/// A range of hidden characters
	/// </summary>
	public class ProfileItemHiddenCharacterRange
	{
		/// <summary>
		/// The id of the range
		/// </summary>
		[Newtonsoft.Json.JsonProperty("id")]
		public long Id { get; set; }
		/// <summary>
		/// The beginning of the range
		/// </summary>
		[Newtonsoft.Json.JsonProperty("startingPosition")]
		public int StartingPosition { get; set; }
		/// <summary>
		/// the end of the range
		/// </summary>
		[Newtonsoft.Json.JsonProperty("endingPosition")]
		public int EndingPosition { get; set; }
	}
}
