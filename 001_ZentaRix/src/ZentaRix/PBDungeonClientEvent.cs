/*
 * Lists client dungeon events with explicit wire values 1 to 3 for protobuf-net and matching names
 * for XML. No member has the value 0, so a default-initialized field of this type holds a value
 * that matches none of them.
 */
namespace ZentaRix
{
  /// <summary>
  /// The kinds of dungeon event the client plays out.
  /// </summary>
  [global::System.Xml.Serialization.XmlType(TypeName="PBDungeonClientEvent")]
  [global::ProtoBuf.ProtoContract(Name=@"PBDungeonClientEvent")]
  public enum PBDungeonClientEvent {

    [global::System.Xml.Serialization.XmlEnum(Name="PBDUNGEON_EVENT_CUTSCENE")]
    [global::ProtoBuf.ProtoEnum(Name=@"PBDUNGEON_EVENT_CUTSCENE", Value=1)]
    PBDUNGEON_EVENT_CUTSCENE = 1,
    [global::System.Xml.Serialization.XmlEnum(Name="PBDUNGEON_EVENT_GUIDE")]
    [global::ProtoBuf.ProtoEnum(Name=@"PBDUNGEON_EVENT_GUIDE", Value=2)]
    PBDUNGEON_EVENT_GUIDE = 2,
    [global::System.Xml.Serialization.XmlEnum(Name="PBDUNGEON_EVENT_UPDATE_MUSIC")]
    [global::ProtoBuf.ProtoEnum(Name=@"PBDUNGEON_EVENT_UPDATE_MUSIC", Value=3)]
    PBDUNGEON_EVENT_UPDATE_MUSIC = 3,
  }
}
