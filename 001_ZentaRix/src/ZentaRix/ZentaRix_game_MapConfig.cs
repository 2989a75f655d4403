/*
 * Declares data-only records for map, scene, line-separation, entity-priority, UI and random-quest
 * settings that both protobuf-net and XmlSerializer read and write. No type here holds logic
 * beyond property storage. Scene records nest a PBLineSeparatedConfig, and the quest tree runs
 * from PBQuestRandCfg through groups and libraries down to conditions. Each type implements
 * IExtensible, so fields with tags it does not declare are kept in an extension object and written
 * back out on the next save. Scalars map to XML attributes, and nested records or lists map to XML
 * elements.
 */
namespace ZentaRix
{
	using global::System;
	using global::System.ComponentModel;
	using global::System.Runtime.CompilerServices;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Collections.Generic;
	using global::ProtoBuf;

	/// <summary>
	/// Its protobuf tags are 1, 3, 5 and 6. Those numbers, not the property names, identify each
	/// field on the wire, so changing one makes existing data load into the wrong member or fall
	/// into the extension store.
	/// </summary>
	[ProtoContract(Name="PBLogicSceneConfig")]
	[Serializable]
	[XmlType(TypeName="PBLogicSceneConfig")]
	public class PBLogicSceneConfig : IExtensible
	{
		/// <summary>
		/// The initializer and DefaultValue agree, so a message without tag 1 reads back as
		/// eSPT_SelectRole, and protobuf-net skips writing the field while it still holds that
		/// value.
		/// </summary>
		private PBEScenePlayType _type = PBEScenePlayType.eSPT_SelectRole;
		[ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PBEScenePlayType.eSPT_SelectRole)]
		[XmlAttribute("type")]
		public PBEScenePlayType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Nested message where null means absent. In that case nothing is written for tag 3, and
		/// XmlSerializer emits no line_saparated element.
		/// </summary>
		private PBLineSeparatedConfig _line_saparated = null;
		[ProtoMember(3, IsRequired = false, Name="line_saparated", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("line_saparated", Order=3)]
		public PBLineSeparatedConfig line_saparated
		{
			get { return _line_saparated; }
			set { _line_saparated = value; }
		}
		/// <summary>
		/// Defaults to false, so only a true value costs bytes in the protobuf output.
		/// </summary>
		private bool _allow_pvp;
		[ProtoMember(5, IsRequired = false, Name="allow_pvp", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlAttribute("allow_pvp")]
		public bool allow_pvp
		{
			get { return _allow_pvp; }
			set { _allow_pvp = value; }
		}
		private PBEMapPkMode _pk_mode;
		/// <summary>
		/// TwosComplement writes the enum's integer value as a plain varint, so a negative
		/// underlying value would take ten bytes.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name="pk_mode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PBEMapPkMode.ePK_Peace)]
		[XmlAttribute("pk_mode")]
		public PBEMapPkMode pk_mode
		{
			get { return _pk_mode; }
			set { _pk_mode = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare, so a
		/// decode-then-encode round trip keeps them instead of dropping them.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this. With createIfMissing true it allocates the store on first use;
		/// otherwise it can hand back null when nothing unknown was read.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Per-map record using tags 1 to 27. No member takes tag 8, so incoming data under that tag
	/// lands in the extension store rather than in a property.
	/// </summary>
	[ProtoContract(Name="PBGameMapConfig")]
	[Serializable]
	[XmlType(TypeName="PBGameMapConfig")]
	public class PBGameMapConfig : IExtensible
	{
		/// <summary>
		/// Encoded with TwosComplement, so a negative id would cost ten bytes on the wire, unlike
		/// the ZigZag ids in the quest types below.
		/// </summary>
		private int _id;
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		[XmlAttribute("id")]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// String fields start as empty rather than null, matching DefaultValue(""), so an empty
		/// string is never written to protobuf and reads back as empty when the tag is absent.
		/// </summary>
		private string _scene_name = string.Empty;
		[ProtoMember(2, IsRequired = false, Name="scene_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		[XmlAttribute("scene_name")]
		public string scene_name
		{
			get { return _scene_name; }
			set { _scene_name = value; }
		}
		private string _show_name = string.Empty;
		[ProtoMember(3, IsRequired = false, Name="show_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		[XmlAttribute("show_name")]
		public string show_name
		{
			get { return _show_name; }
			set { _show_name = value; }
		}
		private string _dungeon = string.Empty;
		[ProtoMember(4, IsRequired = false, Name="dungeon", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		[XmlAttribute("dungeon")]
		public string dungeon
		{
			get { return _dungeon; }
			set { _dungeon = value; }
		}
		private string _music = string.Empty;
		[ProtoMember(5, IsRequired = false, Name="music", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		[XmlAttribute("music")]
		public string music
		{
			get { return _music; }
			set { _music = value; }
		}
		/// <summary>
		/// With no initializer, the field holds the enum's zero value whenever tag 6 is absent.
		/// </summary>
		private PBEMapCameraType _camera;
		[ProtoMember(6, IsRequired = false, Name="camera", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PBEMapCameraType.Default)]
		[XmlAttribute("camera")]
		public PBEMapCameraType camera
		{
			get { return _camera; }
			set { _camera = value; }
		}
		private PBEScenePlayType _scene_type = PBEScenePlayType.eSPT_SelectRole;
		[ProtoMember(7, IsRequired = false, Name="scene_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PBEScenePlayType.eSPT_SelectRole)]
		[XmlAttribute("scene_type")]
		public PBEScenePlayType scene_type
		{
			get { return _scene_type; }
			set { _scene_type = value; }
		}
		private int _path_type;
		[ProtoMember(9, IsRequired = false, Name="path_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		[XmlAttribute("path_type")]
		public int path_type
		{
			get { return _path_type; }
			set { _path_type = value; }
		}
		private bool _allow_ride;
		[ProtoMember(10, IsRequired = false, Name="allow_ride", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlAttribute("allow_ride")]
		public bool allow_ride
		{
			get { return _allow_ride; }
			set { _allow_ride = value; }
		}
		/// <summary>
		/// Both the initializer and the attribute are true, so tag 11 is written only when the
		/// value is false, and a message without tag 11 decodes as true.
		/// </summary>
		private bool _allow_pet = true;
		[ProtoMember(11, IsRequired = false, Name="allow_pet", DataFormat = DataFormat.Default)]
		[DefaultValue(true)]
		[XmlAttribute("allow_pet")]
		public bool allow_pet
		{
			get { return _allow_pet; }
			set { _allow_pet = value; }
		}
		private bool _allow_change_mode;
		[ProtoMember(12, IsRequired = false, Name="allow_change_mode", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlAttribute("allow_change_mode")]
		public bool allow_change_mode
		{
			get { return _allow_change_mode; }
			set { _allow_change_mode = value; }
		}
		/// <summary>
		/// Same enum and default as PBLogicSceneConfig.pk_mode but under tag 13. The two records
		/// keep separate copies, and nothing here keeps them in step.
		/// </summary>
		private PBEMapPkMode _pk_mode;
		[ProtoMember(13, IsRequired = false, Name="pk_mode", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PBEMapPkMode.ePK_Peace)]
		[XmlAttribute("pk_mode")]
		public PBEMapPkMode pk_mode
		{
			get { return _pk_mode; }
			set { _pk_mode = value; }
		}
		private bool _allow_pk;
		[ProtoMember(14, IsRequired = false, Name="allow_pk", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlAttribute("allow_pk")]
		public bool allow_pk
		{
			get { return _allow_pk; }
			set { _allow_pk = value; }
		}
		/// <summary>
		/// allow_pay_respawn, allow_point_respawn, allow_cityback_respawn and is_free_point_respawn
		/// (tags 15 to 18) all start true. A new instance and an empty message therefore both
		/// enable all four.
		/// </summary>
		private bool _allow_pay_respawn = true;
		[ProtoMember(15, IsRequired = false, Name="allow_pay_respawn", DataFormat = DataFormat.Default)]
		[DefaultValue(true)]
		[XmlAttribute("allow_pay_respawn")]
		public bool allow_pay_respawn
		{
			get { return _allow_pay_respawn; }
			set { _allow_pay_respawn = value; }
		}
		private bool _allow_point_respawn = true;
		[ProtoMember(16, IsRequired = false, Name="allow_point_respawn", DataFormat = DataFormat.Default)]
		[DefaultValue(true)]
		[XmlAttribute("allow_point_respawn")]
		public bool allow_point_respawn
		{
			get { return _allow_point_respawn; }
			set { _allow_point_respawn = value; }
		}
		private bool _allow_cityback_respawn = true;
		[ProtoMember(17, IsRequired = false, Name="allow_cityback_respawn", DataFormat = DataFormat.Default)]
		[DefaultValue(true)]
		[XmlAttribute("allow_cityback_respawn")]
		public bool allow_cityback_respawn
		{
			get { return _allow_cityback_respawn; }
			set { _allow_cityback_respawn = value; }
		}
		private bool _is_free_point_respawn = true;
		[ProtoMember(18, IsRequired = false, Name="is_free_point_respawn", DataFormat = DataFormat.Default)]
		[DefaultValue(true)]
		[XmlAttribute("is_free_point_respawn")]
		public bool is_free_point_respawn
		{
			get { return _is_free_point_respawn; }
			set { _is_free_point_respawn = value; }
		}
		/// <summary>
		/// ZigZag maps a non-negative n to 2n, so 300 would become 600, a two-byte varint. Because
		/// 300 equals DefaultValue it is not written at all, while -1 maps to 1 and takes a single
		/// byte.
		/// </summary>
		private int _respawn_chose_type_time = 300;
		[ProtoMember(19, IsRequired = false, Name="respawn_chose_type_time", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(300)]
		[XmlAttribute("respawn_chose_type_time")]
		public int respawn_chose_type_time
		{
			get { return _respawn_chose_type_time; }
			set { _respawn_chose_type_time = value; }
		}
		/// <summary>
		/// weather_name and is_weather_random are independent fields. Nothing here requires a name
		/// when the random flag is set.
		/// </summary>
		private string _weather_name = string.Empty;
		[ProtoMember(20, IsRequired = false, Name="weather_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		[XmlAttribute("weather_name")]
		public string weather_name
		{
			get { return _weather_name; }
			set { _weather_name = value; }
		}
		private bool _is_weather_random;
		[ProtoMember(21, IsRequired = false, Name="is_weather_random", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlAttribute("is_weather_random")]
		public bool is_weather_random
		{
			get { return _is_weather_random; }
			set { _is_weather_random = value; }
		}
		/// <summary>
		/// The default of 2 is skipped on write like the other defaults. Any other value goes out
		/// ZigZag-encoded, so 5 becomes 10 in one byte.
		/// </summary>
		private int _pkvaluedrop = 2;
		[ProtoMember(22, IsRequired = false, Name="pkvaluedrop", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(2)]
		[XmlAttribute("pkvaluedrop")]
		public int pkvaluedrop
		{
			get { return _pkvaluedrop; }
			set { _pkvaluedrop = value; }
		}
		/// <summary>
		/// FixedSize stores the float as four little-endian bytes whatever its magnitude. The
		/// default 0 is not written.
		/// </summary>
		private float _min_height;
		[ProtoMember(23, IsRequired = false, Name="min_height", DataFormat = DataFormat.FixedSize)]
		[DefaultValue(default(float))]
		[XmlAttribute("min_height")]
		public float min_height
		{
			get { return _min_height; }
			set { _min_height = value; }
		}
		/// <summary>
		/// Starts at enDynamic, so a message without tag 24 leaves the property at enDynamic.
		/// </summary>
		private PBMapCreateDungeonType _dun_create_type = PBMapCreateDungeonType.enDynamic;
		[ProtoMember(24, IsRequired = false, Name="dun_create_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PBMapCreateDungeonType.enDynamic)]
		[XmlAttribute("dun_create_type")]
		public PBMapCreateDungeonType dun_create_type
		{
			get { return _dun_create_type; }
			set { _dun_create_type = value; }
		}
		private bool _show_start_target;
		[ProtoMember(25, IsRequired = false, Name="show_start_target", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlAttribute("show_start_target")]
		public bool show_start_target
		{
			get { return _show_start_target; }
			set { _show_start_target = value; }
		}
		/// <summary>
		/// allow_diff_camp and auto_line_diff_camp are separate flags. This type does not tie one
		/// to the other, so any such rule is left to the code that reads them.
		/// </summary>
		private bool _allow_diff_camp;
		[ProtoMember(26, IsRequired = false, Name="allow_diff_camp", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlAttribute("allow_diff_camp")]
		public bool allow_diff_camp
		{
			get { return _allow_diff_camp; }
			set { _allow_diff_camp = value; }
		}
		private bool _auto_line_diff_camp;
		[ProtoMember(27, IsRequired = false, Name="auto_line_diff_camp", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlAttribute("auto_line_diff_camp")]
		public bool auto_line_diff_camp
		{
			get { return _auto_line_diff_camp; }
			set { _auto_line_diff_camp = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Pairs an entity type with a weight and a sequence. The weight is unsigned and written as a
	/// plain varint; the sequence uses ZigZag, so small negative values stay one byte long.
	/// </summary>
	[ProtoContract(Name="PBEntityPriority")]
	[Serializable]
	[XmlType(TypeName="PBEntityPriority")]
	public class PBEntityPriority : IExtensible
	{
		private PBEEntityType _type;
		[ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PBEEntityType.eET_Normal)]
		[XmlAttribute("type")]
		public PBEEntityType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private uint _weight;
		[ProtoMember(2, IsRequired = false, Name="weight", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("weight")]
		public uint weight
		{
			get { return _weight; }
			set { _weight = value; }
		}
		private int _sequence;
		[ProtoMember(3, IsRequired = false, Name="sequence", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("sequence")]
		public int sequence
		{
			get { return _sequence; }
			set { _sequence = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Used as PBLogicSceneConfig.line_saparated and also serializable on its own. It carries its
	/// own scene type next to the parent's type field.
	/// </summary>
	[ProtoContract(Name="PBLineSeparatedConfig")]
	[Serializable]
	[XmlType(TypeName="PBLineSeparatedConfig")]
	public class PBLineSeparatedConfig : IExtensible
	{
		private PBEScenePlayType _type = PBEScenePlayType.eSPT_SelectRole;
		[ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PBEScenePlayType.eSPT_SelectRole)]
		[XmlAttribute("type")]
		public PBEScenePlayType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// The three int limits default to 0 and are written as plain varints. No range or ordering
		/// between them is enforced here.
		/// </summary>
		private int _min_line_num;
		[ProtoMember(2, IsRequired = false, Name="min_line_num", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		[XmlAttribute("min_line_num")]
		public int min_line_num
		{
			get { return _min_line_num; }
			set { _min_line_num = value; }
		}
		private int _max_allocated_entity;
		[ProtoMember(3, IsRequired = false, Name="max_allocated_entity", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		[XmlAttribute("max_allocated_entity")]
		public int max_allocated_entity
		{
			get { return _max_allocated_entity; }
			set { _max_allocated_entity = value; }
		}
		private int _max_contained_entity;
		[ProtoMember(4, IsRequired = false, Name="max_contained_entity", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		[XmlAttribute("max_contained_entity")]
		public int max_contained_entity
		{
			get { return _max_contained_entity; }
			set { _max_contained_entity = value; }
		}
		/// <summary>
		/// Defaults to false and, like the other bools, costs bytes only when true.
		/// </summary>
		private bool _manual_switch;
		[ProtoMember(5, IsRequired = false, Name="manual_switch", DataFormat = DataFormat.Default)]
		[DefaultValue(false)]
		[XmlAttribute("manual_switch")]
		public bool manual_switch
		{
			get { return _manual_switch; }
			set { _manual_switch = value; }
		}
		/// <summary>
		/// The initializer and the attribute both give 1800, so a message omitting tag 6 yields
		/// 1800 and a stored 1800 produces no output for that tag.
		/// </summary>
		private uint _reallocate_delay = 1800;
		[ProtoMember(6, IsRequired = false, Name="reallocate_delay", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(1800L)]
		[XmlAttribute("reallocate_delay")]
		public uint reallocate_delay
		{
			get { return _reallocate_delay; }
			set { _reallocate_delay = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A default instance, with ui_type still eSPT_SelectRole and no extension data, serializes to
	/// an empty protobuf message.
	/// </summary>
	[ProtoContract(Name="PBSeceneUIControl")]
	[Serializable]
	[XmlType(TypeName="PBSeceneUIControl")]
	public class PBSeceneUIControl : IExtensible
	{
		private PBEScenePlayType _ui_type = PBEScenePlayType.eSPT_SelectRole;
		[ProtoMember(1, IsRequired = false, Name="ui_type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(PBEScenePlayType.eSPT_SelectRole)]
		[XmlAttribute("ui_type")]
		public PBEScenePlayType ui_type
		{
			get { return _ui_type; }
			set { _ui_type = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Root of the random-quest tree. Its single repeated field holds groups, and each group
	/// carries its own libraries and awards.
	/// </summary>
	[ProtoContract(Name="PBQuestRandCfg")]
	[Serializable]
	[XmlType(TypeName="PBQuestRandCfg")]
	public class PBQuestRandCfg : IExtensible
	{
		/// <summary>
		/// Created empty so callers can add without a null check. protobuf-net appends decoded
		/// items to the existing list, and an empty list writes nothing. The setter can still
		/// replace the list, null included.
		/// </summary>
		private List<PBQuestRandGroupCfg> _group = new List<PBQuestRandGroupCfg>();
		[ProtoMember(1, Name="group", DataFormat = DataFormat.Default)]
		[XmlElement("group", Order=1)]
		public List<PBQuestRandGroupCfg> group
		{
			get {return _group;}
			set { _group = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			 return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// Members are declared in a different order from their tags (1 id, 2 commitNum, 3 clearType, 4
	/// randLibrary, 5 cycleAward). protobuf-net writes in tag order and XmlSerializer orders the
	/// elements by Order, so rearranging the declarations changes neither format.
	/// </summary>
	[ProtoContract(Name="PBQuestRandGroupCfg")]
	[Serializable]
	[XmlType(TypeName="PBQuestRandGroupCfg")]
	public class PBQuestRandGroupCfg : IExtensible
	{
		private int _id;
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("id")]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Repeated field with no IsRequired or DefaultValue. Decoded entries are added to the list
		/// created here.
		/// </summary>
		private List<PBQuestRandLibrary> _randLibrary = new List<PBQuestRandLibrary>();
		[ProtoMember(4, Name="randLibrary", DataFormat = DataFormat.Default)]
		[XmlElement("randLibrary", Order=4)]
		public List<PBQuestRandLibrary> randLibrary
		{
			get {return _randLibrary;}
			set { _randLibrary = value; }
		}
		private int _commitNum;
		[ProtoMember(2, IsRequired = false, Name="commitNum", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("commitNum")]
		public int commitNum
		{
			get { return _commitNum; }
			set { _commitNum = value; }
		}
		/// <summary>
		/// In XML, cycleAward elements follow the randLibrary elements because Order 5 comes after
		/// Order 4. The attributes id, commitNum and clearType carry no ordering.
		/// </summary>
		private List<PBQuestRandCycleAward> _cycleAward = new List<PBQuestRandCycleAward>();
		[ProtoMember(5, Name="cycleAward", DataFormat = DataFormat.Default)]
		[XmlElement("cycleAward", Order=5)]
		public List<PBQuestRandCycleAward> cycleAward
		{
			get {return _cycleAward;}
			set { _cycleAward = value; }
		}
		/// <summary>
		/// ZigZag int defaulting to 0. This type attaches no enum or range to it, so any int
		/// round-trips unchanged.
		/// </summary>
		private int _clearType;
		[ProtoMember(3, IsRequired = false, Name="clearType", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("clearType")]
		public int clearType
		{
			get { return _clearType; }
			set { _clearType = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			 return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// A library is keyed by libraryID under tag 1 and lists its conditions under tag 2. Protobuf
	/// output puts the id first even though the list is declared first.
	/// </summary>
	[ProtoContract(Name="PBQuestRandLibrary")]
	[Serializable]
	[XmlType(TypeName="PBQuestRandLibrary")]
	public class PBQuestRandLibrary : IExtensible
	{
		private List<PBQuestRandCondition> _condition = new List<PBQuestRandCondition>();
		[ProtoMember(2, Name="condition", DataFormat = DataFormat.Default)]
		[XmlElement("condition", Order=2)]
		public List<PBQuestRandCondition> condition
		{
			get {return _condition;}
			set { _condition = value; }
		}
		private int _libraryID;
		[ProtoMember(1, IsRequired = false, Name="libraryID", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("libraryID")]
		public int libraryID
		{
			get { return _libraryID; }
			set { _libraryID = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			 return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

	}

	/// <summary>
	/// Combines a PBEConditionType with level, cycle and guild-building values, all ZigZag ints
	/// defaulting to 0.
	/// </summary>
	[ProtoContract(Name="PBQuestRandCondition")]
	[Serializable]
	[XmlType(TypeName="PBQuestRandCondition")]
	public class PBQuestRandCondition : IExtensible
	{
		/// <summary>
		/// default(PBEConditionType) is the enum's zero value and matches the uninitialized field,
		/// so a zero type is never written.
		/// </summary>
		private PBEConditionType _type;
		[ProtoMember(1, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(PBEConditionType))]
		[XmlAttribute("type")]
		public PBEConditionType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// minLevel/maxLevel and minCycle/maxCycle are stored as independent ints. No ordering
		/// between a min and its max is kept here, so min 10 with max 5 serializes as given.
		/// </summary>
		private int _minLevel;
		[ProtoMember(2, IsRequired = false, Name="minLevel", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("minLevel")]
		public int minLevel
		{
			get { return _minLevel; }
			set { _minLevel = value; }
		}
		private int _maxLevel;
		[ProtoMember(3, IsRequired = false, Name="maxLevel", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("maxLevel")]
		public int maxLevel
		{
			get { return _maxLevel; }
			set { _maxLevel = value; }
		}
		private int _minCycle;
		[ProtoMember(4, IsRequired = false, Name="minCycle", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("minCycle")]
		public int minCycle
		{
			get { return _minCycle; }
			set { _minCycle = value; }
		}
		private int _maxCycle;
		[ProtoMember(5, IsRequired = false, Name="maxCycle", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("maxCycle")]
		public int maxCycle
		{
			get { return _maxCycle; }
			set { _maxCycle = value; }
		}
		/// <summary>
		/// guildBuildingType is a plain int rather than an enum, so any value round-trips
		/// unchanged, and ZigZag keeps small negatives to one byte.
		/// </summary>
		private int _guildBuildingType;
		[ProtoMember(6, IsRequired = false, Name="guildBuildingType", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("guildBuildingType")]
		public int guildBuildingType
		{
			get { return _guildBuildingType; }
			set { _guildBuildingType = value; }
		}
		private int _guildBuildingLevel;
		[ProtoMember(7, IsRequired = false, Name="guildBuildingLevel", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("guildBuildingLevel")]
		public int guildBuildingLevel
		{
			get { return _guildBuildingLevel; }
			set { _guildBuildingLevel = value; }
		}
		/// <summary>
		/// Same unknown-field store as in the other types. It is the only state here besides the
		/// declared properties.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			 return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}

	}
}
