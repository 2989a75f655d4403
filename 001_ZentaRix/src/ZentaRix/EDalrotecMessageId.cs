/*
 * Declares one int-backed enum of message identifiers. Each member binds a name to a fixed number
 * and repeats both in a protobuf-net ProtoEnum attribute and an XmlSerializer XmlEnum attribute,
 * while ProtoContract and XmlTypeAttribute fix the type's own name for both serializers. There are
 * no methods or shared state: other code reads these members, protobuf writes the number and
 * XmlSerializer writes the XmlEnum text. Members whose names share a feature prefix mostly share
 * the bits above bit 16, with request, response and notice entries spread over the lower bits, so
 * declaration order is not numeric order. Two names given the same number become aliases of one
 * value that no code can tell apart.
 */
using System.Xml.Serialization;

namespace ZentaRix
{
    /// <summary>
    /// EDalrotecMessageId
    /// </summary>
    
    [global::ProtoBuf.ProtoContract(Name=@"EDalrotecMessageId")]
    [XmlTypeAttribute(TypeName = @"EDalrotecMessageId")]
    public enum EDalrotecMessageId
    {
            
      /// <summary>
      /// 49152 is 0xC000, which has only bits 14 and 15 set. It is the only member below 65536, so
      /// Enum.GetValues returns it first, because that method orders by unsigned value and not by
      /// declaration. C# defines &amp; and | for every enum type, so MSG_MessageCode_Notice &amp;
      /// MSG_CodeResponse_Mask compiles without casts; with 114689 on the left it yields 49152,
      /// which is this member again.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CodeResponse_Mask", Value=49152)]
      [XmlEnum(@"MSG_CodeResponse_Mask")]
      MSG_CodeResponse_Mask = 49152,
            
      /// <summary>
      /// 1048577 is 0x100001, one above 1048576 (16 × 65536), and the next member is 0x100002. Both
      /// are written before the 0x10000-range entries, yet declaration order sets nothing here.
      /// Every member has an explicit initializer, so moving a declaration changes neither its
      /// value nor what either serializer writes for it.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SceneReady_Request", Value=1048577)]
      [XmlEnum(@"MSG_SceneReady_Request")]
      MSG_SceneReady_Request = 1048577,
            
      /// <summary>
      /// Attribute order changes from member to member, and C# gives it no meaning. Here the
      /// ProtoEnum Name and the XmlEnum text both equal the member name, and Value equals the
      /// initializer 1048578. The identifier, the XML text and the protobuf number therefore all
      /// agree for this member.
      /// </summary>
      [XmlEnum(@"MSG_CharPosSubmit_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharPosSubmit_Request", Value=1048578)]
      MSG_CharPosSubmit_Request = 1048578,
            
      /// <summary>
      /// 65539 is 0x10003, which puts it in the 0x10000–0x1FFFF range with the character-selection
      /// entries below it. It is declared after the 0x100000 entries but still sorts below them,
      /// because relational operators on enum values compare the underlying ints;
      /// MSG_Teleport_Inform &lt; MSG_SceneReady_Request is true.
      /// </summary>
      [XmlEnum(@"MSG_Teleport_Inform")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Teleport_Inform", Value=65539)]
      MSG_Teleport_Inform = 65539,
            
      /// <summary>
      /// 114689 breaks down as 0x10000 + 0xC000 + 1. Besides its 0x1 block bits it therefore
      /// carries bits 14 and 15, the same two bits that make up MSG_CodeResponse_Mask. 114689 &amp;
      /// 49152 gives 49152, and 114689 &amp; ~49152 gives 65537 (0x10001). Several later blocks
      /// also contain numbers built from a low number plus 0xC000.
      /// </summary>
      [XmlEnum(@"MSG_MessageCode_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MessageCode_Notice", Value=114689)]
      MSG_MessageCode_Notice = 114689,
            
      /// <summary>
      /// 65536 is exactly 1 &lt;&lt; 16, so its low 16 bits are all zero and 65536 &amp; 49152 is
      /// 0. No member has the value zero. default(EDalrotecMessageId), an unassigned field of this
      /// type and a cast of 0 therefore all hold a value that Enum.IsDefined reports as undefined
      /// and that ToString prints as "0".
      /// </summary>
      [XmlEnum(@"MSG_SelectChar_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SelectChar_Request", Value=65536)]
      MSG_SelectChar_Request = 65536,
            
      /// <summary>
      /// 69632 is 0x11000, which is the request's 65536 plus 4096 (bit 12). The same +4096 gap
      /// joins many request and response pairs below, for example 131075 and 135171. Some blocks
      /// use +1 or +49152 instead, so the number of a pair's partner has to be read from its
      /// initializer, not derived from a rule.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SelectChar_Response", Value=69632)]
      [XmlEnum(@"MSG_SelectChar_Response")]
      MSG_SelectChar_Response = 69632,
            
      /// <summary>
      /// 131073 is 0x20001, that is 2 × 65536 + 1. In this block, requests and notices use the low
      /// numbers 0x20001 to 0x20008, and responses use those low numbers plus 4096. That is how
      /// 131075 and 135171 line up for the StartPlay pair.
      /// </summary>
      [XmlEnum(@"MSG_CreateChar_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CreateChar_Request", Value=131073)]
      MSG_CreateChar_Request = 131073,
            
      /// <summary>
      /// A notice in this block takes a plain low number, 131074 (0x20002), with no 4096 added.
      /// From the number alone it cannot be told apart from a request. Only the member name, and
      /// the XmlEnum text that repeats it, distinguishes the two kinds.
      /// </summary>
      [XmlEnum(@"MSG_CharSummary_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharSummary_Notice", Value=131074)]
      MSG_CharSummary_Notice = 131074,
            
      [XmlEnum(@"MSG_StartPlay_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_StartPlay_Request", Value=131075)]
      MSG_StartPlay_Request = 131075,
            
      /// <summary>
      /// 135171 is 131075 + 4096, which is 0x21003. In protobuf, every number from 16384 up to
      /// 2097151 encodes as a three-byte varint. This member, and each other member from 65536 to
      /// 2097151, therefore costs three bytes on the wire.
      /// </summary>
      [XmlEnum(@"MSG_StartPlay_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_StartPlay_Response", Value=135171)]
      MSG_StartPlay_Response = 135171,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RandomCharName_Request", Value=131076)]
      [XmlEnum(@"MSG_RandomCharName_Request")]
      MSG_RandomCharName_Request = 131076,
            
      /// <summary>
      /// 135172 (0x21004) answers 131076 (0x20004). C# never range-checks an int-to-enum cast, so
      /// (EDalrotecMessageId)135172 always succeeds. A number that no member has, such as 135174,
      /// still casts without error and then prints as its digits.
      /// </summary>
      [XmlEnum(@"MSG_RandomCharName_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RandomCharName_Response", Value=135172)]
      MSG_RandomCharName_Response = 135172,
            
      /// <summary>
      /// 135173 is 0x21005, but 131077 (0x20005) is not the value of any member. This response
      /// therefore has no request 4096 below it in this enum.
      /// </summary>
      [XmlEnum(@"MSG_LoginPos_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_LoginPos_Response", Value=135173)]
      MSG_LoginPos_Response = 135173,
            
      /// <summary>
      /// 131078 is 0x20006. Enum.ToString on this value returns "MSG_CharCountInfo_Notice", and
      /// XmlSerializer writes the same text because the XmlEnum name equals the member name.
      /// </summary>
      [XmlEnum(@"MSG_CharCountInfo_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharCountInfo_Notice", Value=131078)]
      MSG_CharCountInfo_Notice = 131078,
            
      /// <summary>
      /// 131079 (0x20007) pairs with 135175 (0x21007) just below. Enum.Parse matches member names
      /// case-sensitively unless the ignoreCase overload is used. Text input must therefore
      /// reproduce a name such as MSG_PlayerKickSelt_Response exactly as declared.
      /// </summary>
      [XmlEnum(@"MSG_PlayerKickSelf_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerKickSelf_Request", Value=131079)]
      MSG_PlayerKickSelf_Request = 131079,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerKickSelt_Response", Value=135175)]
      [XmlEnum(@"MSG_PlayerKickSelt_Response")]
      MSG_PlayerKickSelt_Response = 135175,
            
      /// <summary>
      /// 131080 is 0x20008, the highest number in this block's request range. The next member
      /// starts the 0x30000 block, so 131081 through 196607 are unused apart from the 0x21xxx
      /// responses above.
      /// </summary>
      [XmlEnum(@"MSG_PlayerBaseInfo_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerBaseInfo_Notice", Value=131080)]
      MSG_PlayerBaseInfo_Notice = 131080,
            
      /// <summary>
      /// 196608 is 0x30000, that is 3 × 65536 with zero low bits. At the start of this block,
      /// neighbouring names sit one number apart (196608, 196609, 196610, 196611) instead of 4096
      /// apart. The +4096 responses only begin further down, at 0x31027.
      /// </summary>
      [XmlEnum(@"MSG_Item_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Request", Value=196608)]
      MSG_Item_Request = 196608,
            
      /// <summary>
      /// XmlSerializer writes this member as the text MSG_Item_Response. Serializing a number that
      /// no member has, such as 196666, throws InvalidOperationException, because the enum is not
      /// marked [Flags] and the number has no name.
      /// </summary>
      [XmlEnum(@"MSG_Item_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Response", Value=196609)]
      MSG_Item_Response = 196609,
            
      /// <summary>
      /// 196610 (0x30002) and 196611 directly follow each other. Giving either number to a new
      /// member would make the two names aliases of one value, not two distinct ids.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Inv_Request", Value=196610)]
      [XmlEnum(@"MSG_Inv_Request")]
      MSG_Inv_Request = 196610,
            
      [XmlEnum(@"MSG_Inv_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Inv_Response", Value=196611)]
      MSG_Inv_Response = 196611,
            
      /// <summary>
      /// 196612 is 0x30004. Every number from 196608 through 196665 names exactly one member of
      /// this block, so that stretch has no free numbers. A new entry would have to go after 196665
      /// or into a different range.
      /// </summary>
      [XmlEnum(@"MSG_Equip_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Equip_Request", Value=196612)]
      MSG_Equip_Request = 196612,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemAdd_Response", Value=196613)]
      [XmlEnum(@"MSG_ItemAdd_Response")]
      MSG_ItemAdd_Response = 196613,
            
      /// <summary>
      /// 196614 (0x30006) sits between two responses, 196613 and 196615. In this part of the block,
      /// names alternate between request and response without a fixed offset between a request and
      /// the response it is named after.
      /// </summary>
      [XmlEnum(@"MSG_UnEquip_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_UnEquip_Request", Value=196614)]
      MSG_UnEquip_Request = 196614,
            
      [XmlEnum(@"MSG_ItemRm_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemRm_Response", Value=196615)]
      MSG_ItemRm_Response = 196615,
            
      /// <summary>
      /// 196616 is 0x30008. C# defines adding an int to an enum value, so MSG_Item_Request + 8 also
      /// evaluates to this member. Any such arithmetic depends on the numbers staying exactly as
      /// declared here.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemSell_Request", Value=196616)]
      [XmlEnum(@"MSG_ItemSell_Request")]
      MSG_ItemSell_Request = 196616,
            
      [XmlEnum(@"MSG_ItemMove_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemMove_Response", Value=196617)]
      MSG_ItemMove_Response = 196617,
            
      /// <summary>
      /// 196618 is 0x3000A. It follows 196617 because this block counts in plain binary through the
      /// hex digits A to F. The quest block below does not: its numbers jump from 0x40009 straight
      /// to 0x40010.
      /// </summary>
      [XmlEnum(@"MSG_ItemUse_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemUse_Request", Value=196618)]
      MSG_ItemUse_Request = 196618,
            
      [XmlEnum(@"MSG_ItemDis_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemDis_Response", Value=196619)]
      MSG_ItemDis_Response = 196619,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemDis_Request", Value=196620)]
      [XmlEnum(@"MSG_ItemDis_Request")]
      MSG_ItemDis_Request = 196620,
            
      /// <summary>
      /// 196621 is the response and 196622 the request with the same name stem, so in this block a
      /// response can carry a lower number than its request. Comparing two numbers says nothing
      /// about which member is the request.
      /// </summary>
      [XmlEnum(@"MSG_VitaInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_VitaInfo_Response", Value=196621)]
      MSG_VitaInfo_Response = 196621,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_VitaInfo_Request", Value=196622)]
      [XmlEnum(@"MSG_VitaInfo_Request")]
      MSG_VitaInfo_Request = 196622,
            
      /// <summary>
      /// 196623 (0x3000F) is again a response with the lower number, and its request is 196624
      /// (0x30010). The two numbers differ in more than the lowest bit: 0x0F becomes 0x10.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Vita_Response", Value=196623)]
      [XmlEnum(@"MSG_Vita_Response")]
      MSG_Vita_Response = 196623,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Vita_Request", Value=196624)]
      [XmlEnum(@"MSG_Vita_Request")]
      MSG_Vita_Request = 196624,
            
      /// <summary>
      /// 196625 and 196626 (0x30011, 0x30012) repeat the response-then-request order. The Enchant
      /// pair just below (196627 and 196628) keeps that order as well.
      /// </summary>
      [XmlEnum(@"MSG_EchInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EchInfo_Response", Value=196625)]
      MSG_EchInfo_Response = 196625,
            
      [XmlEnum(@"MSG_EchInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EchInfo_Request", Value=196626)]
      MSG_EchInfo_Request = 196626,
            
      [XmlEnum(@"MSG_Enchant_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Enchant_Response", Value=196627)]
      MSG_Enchant_Response = 196627,
            
      [XmlEnum(@"MSG_Enchant_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Enchant_Request", Value=196628)]
      MSG_Enchant_Request = 196628,
            
      /// <summary>
      /// 196629 is 0x30015. Each of these members is written by protobuf as the plain varint of its
      /// number, three bytes here. Renaming a member while keeping its number therefore leaves the
      /// bytes on the wire unchanged.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EvaInfo_Response", Value=196629)]
      [XmlEnum(@"MSG_EvaInfo_Response")]
      MSG_EvaInfo_Response = 196629,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EvaInfo_Request", Value=196630)]
      [XmlEnum(@"MSG_EvaInfo_Request")]
      MSG_EvaInfo_Request = 196630,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Evaluate_Response", Value=196631)]
      [XmlEnum(@"MSG_Evaluate_Response")]
      MSG_Evaluate_Response = 196631,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Evaluate_Request", Value=196632)]
      [XmlEnum(@"MSG_Evaluate_Request")]
      MSG_Evaluate_Request = 196632,
            
      /// <summary>
      /// 196633 (0x30019) and 196634 (0x3001A) are inform-type names with no request or response
      /// partner. Like notices, they take ordinary block numbers with no extra offset.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Slot_Inform", Value=196633)]
      [XmlEnum(@"MSG_Slot_Inform")]
      MSG_Slot_Inform = 196633,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Money_Inform", Value=196634)]
      [XmlEnum(@"MSG_Money_Inform")]
      MSG_Money_Inform = 196634,
            
      /// <summary>
      /// 196635 (0x3001B) and 196636 form a request then response pair one apart. So do the Legacy,
      /// EchOne, MatComb and ExtenBag pairs that follow, up to 196644.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Combine_Request", Value=196635)]
      [XmlEnum(@"MSG_Combine_Request")]
      MSG_Combine_Request = 196635,
            
      [XmlEnum(@"MSG_Combine_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Combine_Response", Value=196636)]
      MSG_Combine_Response = 196636,
            
      /// <summary>
      /// 196637 is 0x3001D. The XmlEnum text MSG_Legacy_Request is what appears in XML, so changing
      /// the identifier alone would not change existing XML, but changing the attribute text would.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Legacy_Request", Value=196637)]
      [XmlEnum(@"MSG_Legacy_Request")]
      MSG_Legacy_Request = 196637,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Legacy_Response", Value=196638)]
      [XmlEnum(@"MSG_Legacy_Response")]
      MSG_Legacy_Response = 196638,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EchOne_Request", Value=196639)]
      [XmlEnum(@"MSG_EchOne_Request")]
      MSG_EchOne_Request = 196639,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EchOne_Response", Value=196640)]
      [XmlEnum(@"MSG_EchOne_Response")]
      MSG_EchOne_Response = 196640,
            
      /// <summary>
      /// 196641 (0x30021) and 196642 continue the one-apart pairs. 196643 and 196644 below do the
      /// same, and then the 0x3002x range ends with the GoldenBag numbers.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatComb_Request", Value=196641)]
      [XmlEnum(@"MSG_MatComb_Request")]
      MSG_MatComb_Request = 196641,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatComb_Response", Value=196642)]
      [XmlEnum(@"MSG_MatComb_Response")]
      MSG_MatComb_Response = 196642,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ExtenBag_Request", Value=196643)]
      [XmlEnum(@"MSG_ExtenBag_Request")]
      MSG_ExtenBag_Request = 196643,
            
      [XmlEnum(@"MSG_ExtenBag_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ExtenBag_Response", Value=196644)]
      MSG_ExtenBag_Response = 196644,
            
      /// <summary>
      /// 196645 (0x30025) is a response whose same-named request is 196649 (0x30029), four numbers
      /// later. It is not 4096 below the response, unlike the pairs that begin two entries down.
      /// </summary>
      [XmlEnum(@"MSG_GoldenBagTimes_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GoldenBagTimes_Response", Value=196645)]
      MSG_GoldenBagTimes_Response = 196645,
            
      [XmlEnum(@"MSG_GoldenBagUse_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GoldenBagUse_Response", Value=196646)]
      MSG_GoldenBagUse_Response = 196646,
            
      /// <summary>
      /// 196647 is 0x30027, and its response below is 200743 (0x31027), exactly 4096 higher. This
      /// is the first +4096 pair in the 0x30000 block.
      /// </summary>
      [XmlEnum(@"MSG_CharNameChange_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharNameChange_Request", Value=196647)]
      MSG_CharNameChange_Request = 196647,
            
      /// <summary>
      /// 200743 is 3 × 65536 + 4096 + 39. Like every number under 2097152, it takes three varint
      /// bytes in protobuf.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharNameChange_Response", Value=200743)]
      [XmlEnum(@"MSG_CharNameChange_Response")]
      MSG_CharNameChange_Response = 200743,
            
      /// <summary>
      /// 196648 (0x30028) has no response partner among the members: 200744 (0x31028) does not
      /// appear anywhere in this enum.
      /// </summary>
      [XmlEnum(@"MSG_ItemUse_Special_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemUse_Special_Request", Value=196648)]
      MSG_ItemUse_Special_Request = 196648,
            
      [XmlEnum(@"MSG_GoldenBagTimes_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GoldenBagTimes_Request", Value=196649)]
      MSG_GoldenBagTimes_Request = 196649,
            
      /// <summary>
      /// 196650 (0x3002A) pairs with 200746 (0x3102A), 4096 apart. The Item_RequestEX and
      /// CombineInfo pairs just below follow the same spacing.
      /// </summary>
      [XmlEnum(@"MSG_CharInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharInfo_Request", Value=196650)]
      MSG_CharInfo_Request = 196650,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharInfo_Response", Value=200746)]
      [XmlEnum(@"MSG_CharInfo_Response")]
      MSG_CharInfo_Response = 200746,
            
      /// <summary>
      /// 196651 is 0x3002B. Its response 200747 is 196651 + 4096, so with these values
      /// MSG_Item_RequestEX + 4096 == MSG_Item_ResponseEX holds.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_RequestEX", Value=196651)]
      [XmlEnum(@"MSG_Item_RequestEX")]
      MSG_Item_RequestEX = 196651,
            
      [XmlEnum(@"MSG_Item_ResponseEX")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_ResponseEX", Value=200747)]
      MSG_Item_ResponseEX = 200747,
            
      /// <summary>
      /// 196652 (0x3002C) and 200748 (0x3102C) are again 4096 apart.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CombineInfo_Request", Value=196652)]
      [XmlEnum(@"MSG_CombineInfo_Request")]
      MSG_CombineInfo_Request = 196652,
            
      [XmlEnum(@"MSG_CombineInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CombineInfo_Response", Value=200748)]
      MSG_CombineInfo_Response = 200748,
            
      /// <summary>
      /// 196653 (0x3002D) breaks the +4096 run. Its response is 196654 (0x3002E), one above, so
      /// code that assumes a single offset for this block would miss this pair.
      /// </summary>
      [XmlEnum(@"MSG_ItemReNew_RequestEX")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemReNew_RequestEX", Value=196653)]
      MSG_ItemReNew_RequestEX = 196653,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemReNew_ResponseEX", Value=196654)]
      [XmlEnum(@"MSG_ItemReNew_ResponseEX")]
      MSG_ItemReNew_ResponseEX = 196654,
            
      /// <summary>
      /// 196655 (0x3002F) is a notice with no partner. The number after it, 196656, is 0x30030, so
      /// the low byte runs through hex digits here rather than skipping to a decimal-looking value.
      /// </summary>
      [XmlEnum(@"MSG_RefreshProperty_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RefreshProperty_Notice", Value=196655)]
      MSG_RefreshProperty_Notice = 196655,
            
      /// <summary>
      /// 196656 (0x30030) pairs with 200752 (0x31030). The Xianfu and Reset endurance pairs below
      /// follow the same +4096 spacing.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemEnduranceNormal_Request", Value=196656)]
      [XmlEnum(@"MSG_ItemEnduranceNormal_Request")]
      MSG_ItemEnduranceNormal_Request = 196656,
            
      [XmlEnum(@"MSG_ItemEnduranceNormal_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemEnduranceNormal_Response", Value=200752)]
      MSG_ItemEnduranceNormal_Response = 200752,
            
      /// <summary>
      /// 196657 is 0x30031 and its response 200753 is 0x31031.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemEnduranceXianfu_Request", Value=196657)]
      [XmlEnum(@"MSG_ItemEnduranceXianfu_Request")]
      MSG_ItemEnduranceXianfu_Request = 196657,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemEnduranceXianfu_Response", Value=200753)]
      [XmlEnum(@"MSG_ItemEnduranceXianfu_Response")]
      MSG_ItemEnduranceXianfu_Response = 200753,
            
      /// <summary>
      /// 196658 (0x30032) pairs with 200754 (0x31032).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemEnduranceReset_Request", Value=196658)]
      [XmlEnum(@"MSG_ItemEnduranceReset_Request")]
      MSG_ItemEnduranceReset_Request = 196658,
            
      [XmlEnum(@"MSG_ItemEnduranceReset_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemEnduranceReset_Response", Value=200754)]
      MSG_ItemEnduranceReset_Response = 200754,
            
      /// <summary>
      /// 196659 (0x30033) is a notice. No member takes 200755 (0x31033), so this notice has no
      /// +4096 counterpart.
      /// </summary>
      [XmlEnum(@"MSG_ItemEndurance_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemEndurance_Notice", Value=196659)]
      MSG_ItemEndurance_Notice = 196659,
            
      /// <summary>
      /// 196660 (0x30034) pairs with 200756 (0x31034), 4096 apart.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemEndurance_Cost_Request", Value=196660)]
      [XmlEnum(@"MSG_ItemEndurance_Cost_Request")]
      MSG_ItemEndurance_Cost_Request = 196660,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemEndurance_Cost_Response", Value=200756)]
      [XmlEnum(@"MSG_ItemEndurance_Cost_Response")]
      MSG_ItemEndurance_Cost_Response = 200756,
            
      /// <summary>
      /// 196661 (0x30035) pairs with 200757. The two Dye pairs after it, Replace and Clear, take
      /// 196662/200758 and 196663/200759.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Dye_Request", Value=196661)]
      [XmlEnum(@"MSG_Item_Dye_Request")]
      MSG_Item_Dye_Request = 196661,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Dye_Response", Value=200757)]
      [XmlEnum(@"MSG_Item_Dye_Response")]
      MSG_Item_Dye_Response = 200757,
            
      /// <summary>
      /// 196662 is 0x30036 and its response is 0x31036.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Dye_Replace_Request", Value=196662)]
      [XmlEnum(@"MSG_Item_Dye_Replace_Request")]
      MSG_Item_Dye_Replace_Request = 196662,
            
      [XmlEnum(@"MSG_Item_Dye_Replace_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Dye_Replace_Response", Value=200758)]
      MSG_Item_Dye_Replace_Response = 200758,
            
      /// <summary>
      /// 196663 is 0x30037 and its response is 0x31037.
      /// </summary>
      [XmlEnum(@"MSG_Item_Dye_Clear_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Dye_Clear_Request", Value=196663)]
      MSG_Item_Dye_Clear_Request = 196663,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Dye_Clear_Response", Value=200759)]
      [XmlEnum(@"MSG_Item_Dye_Clear_Response")]
      MSG_Item_Dye_Clear_Response = 200759,
            
      /// <summary>
      /// 196664 (0x30038) pairs with 200760 (0x31038).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Exp_Request", Value=196664)]
      [XmlEnum(@"MSG_Item_Exp_Request")]
      MSG_Item_Exp_Request = 196664,
            
      [XmlEnum(@"MSG_Item_Exp_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_Exp_Response", Value=200760)]
      MSG_Item_Exp_Response = 200760,
            
      /// <summary>
      /// 196665 (0x30039) is the highest low-range number in this block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Item_OfflineExp_Notice", Value=196665)]
      [XmlEnum(@"MSG_Item_OfflineExp_Notice")]
      MSG_Item_OfflineExp_Notice = 196665,
            
      /// <summary>
      /// 200762 is 0x3103A, a notice placed in the +4096 range. The number 4096 below it, 196666
      /// (0x3003A), is not a member, so casting 196666 to this enum gives an undefined value.
      /// </summary>
      [XmlEnum(@"MSG_OpenGift_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_OpenGift_Notice", Value=200762)]
      MSG_OpenGift_Notice = 200762,
            
      /// <summary>
      /// 262144 is 0x40000, that is 4 × 65536 with zero low bits. This response starts the 0x40000
      /// block at offset zero rather than at one.
      /// </summary>
      [XmlEnum(@"MSG_NPCPos_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NPCPos_Response", Value=262144)]
      MSG_NPCPos_Response = 262144,
            
      /// <summary>
      /// 262145 (0x40001), 262146 and 262147 are consecutive requests, followed by two responses in
      /// the same low range (262148, 262149) with no 4096 offset.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestAccept_Request", Value=262145)]
      [XmlEnum(@"MSG_QuestAccept_Request")]
      MSG_QuestAccept_Request = 262145,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestCommit_Request", Value=262146)]
      [XmlEnum(@"MSG_QuestCommit_Request")]
      MSG_QuestCommit_Request = 262146,
            
      [XmlEnum(@"MSG_QuestAbandon_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestAbandon_Request", Value=262147)]
      MSG_QuestAbandon_Request = 262147,
            
      [XmlEnum(@"MSG_QuestCanAcc_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestCanAcc_Response", Value=262148)]
      MSG_QuestCanAcc_Response = 262148,
            
      [XmlEnum(@"MSG_QuestAccepted_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestAccepted_Response", Value=262149)]
      MSG_QuestAccepted_Response = 262149,
            
      /// <summary>
      /// The XML text for this member is MSG_Daily_RESPONSE in exactly that case. XmlSerializer
      /// matches enum text case-sensitively, so an input reading MSG_Daily_Response would not map
      /// to 262150.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Daily_RESPONSE", Value=262150)]
      [XmlEnum(@"MSG_Daily_RESPONSE")]
      MSG_Daily_RESPONSE = 262150,
            
      /// <summary>
      /// 262151 is 0x40007, and 262152 and 262153 continue up to 0x40009.
      /// </summary>
      [XmlEnum(@"MSG_DailyCommit_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DailyCommit_Request", Value=262151)]
      MSG_DailyCommit_Request = 262151,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestOther_Response", Value=262152)]
      [XmlEnum(@"MSG_QuestOther_Response")]
      MSG_QuestOther_Response = 262152,
            
      /// <summary>
      /// 262153 is 0x40009, the last number before a gap. The next member is 262160.
      /// </summary>
      [XmlEnum(@"MSG_QuestOther_Commit")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestOther_Commit", Value=262153)]
      MSG_QuestOther_Commit = 262153,
            
      /// <summary>
      /// 262160 is 0x40010, so 262154 through 262159 (0x4000A–0x4000F) are unused. Numbering in
      /// this block resumes as though the low digits were decimal, while the nearby item block
      /// counts straight through A to F.
      /// </summary>
      [XmlEnum(@"MSG_QuestAward_Ruquest")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestAward_Ruquest", Value=262160)]
      MSG_QuestAward_Ruquest = 262160,
            
      /// <summary>
      /// 262161 (0x40011) through 262169 (0x40019) follow without gaps. Responses in this range
      /// also carry no 4096 offset.
      /// </summary>
      [XmlEnum(@"MSG_QuestVIP_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestVIP_Response", Value=262161)]
      MSG_QuestVIP_Response = 262161,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestVIPAward_Request", Value=262162)]
      [XmlEnum(@"MSG_QuestVIPAward_Request")]
      MSG_QuestVIPAward_Request = 262162,
            
      [XmlEnum(@"MSG_BindPhoneSuccess_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BindPhoneSuccess_Request", Value=262163)]
      MSG_BindPhoneSuccess_Request = 262163,
            
      /// <summary>
      /// 262164 (0x40014) and 262165 are a request and response one apart.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestCanAward_Request", Value=262164)]
      [XmlEnum(@"MSG_QuestCanAward_Request")]
      MSG_QuestCanAward_Request = 262164,
            
      [XmlEnum(@"MSG_QuestCanAward_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestCanAward_Response", Value=262165)]
      MSG_QuestCanAward_Response = 262165,
            
      [XmlEnum(@"MSG_QuestGroup_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestGroup_Response", Value=262166)]
      MSG_QuestGroup_Response = 262166,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestRand_Response", Value=262167)]
      [XmlEnum(@"MSG_QuestRand_Response")]
      MSG_QuestRand_Response = 262167,
            
      [XmlEnum(@"MSG_QuestGroupCanAcc_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestGroupCanAcc_Response", Value=262168)]
      MSG_QuestGroupCanAcc_Response = 262168,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestRandCanAcc_Response", Value=262169)]
      [XmlEnum(@"MSG_QuestRandCanAcc_Response")]
      MSG_QuestRandCanAcc_Response = 262169,
            
      /// <summary>
      /// 262170 is 0x4001A, so this stretch does count through A. Its response 266266 is 0x4101A,
      /// exactly 4096 higher.
      /// </summary>
      [XmlEnum(@"MSG_QuestTeleport_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestTeleport_Request", Value=262170)]
      MSG_QuestTeleport_Request = 262170,
            
      [XmlEnum(@"MSG_QuestTeleport_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuestTeleport_Response", Value=266266)]
      MSG_QuestTeleport_Response = 266266,
            
      /// <summary>
      /// 331792 is 0x51010, that is 5 × 65536 + 4096 + 16. No member uses the 0x50000–0x50FFF
      /// range, so this block's numbers all carry bit 12, requests included.
      /// </summary>
      [XmlEnum(@"MSG_SkillInfo_Notice_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillInfo_Notice_Request", Value=331792)]
      MSG_SkillInfo_Notice_Request = 331792,
            
      /// <summary>
      /// 331777 is 0x51001, lower than the request named just above it, even though it is declared
      /// after that request.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillInfo_Notice", Value=331777)]
      [XmlEnum(@"MSG_SkillInfo_Notice")]
      MSG_SkillInfo_Notice = 331777,
            
      /// <summary>
      /// 331778 (0x51002) and 331779 are a request and response one apart. The SkillEquip pair
      /// below uses 331780 and 331781 the same way.
      /// </summary>
      [XmlEnum(@"MSG_SkillLvUp_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillLvUp_Request", Value=331778)]
      MSG_SkillLvUp_Request = 331778,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillLvUp_Response", Value=331779)]
      [XmlEnum(@"MSG_SkillLvUp_Response")]
      MSG_SkillLvUp_Response = 331779,
            
      [XmlEnum(@"MSG_SkillEquip_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillEquip_Request", Value=331780)]
      MSG_SkillEquip_Request = 331780,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillEquip_Response", Value=331781)]
      [XmlEnum(@"MSG_SkillEquip_Response")]
      MSG_SkillEquip_Response = 331781,
            
      /// <summary>
      /// 393216 is 0x60000, that is 6 × 65536, and its response 397312 is 0x61000, 4096 higher.
      /// Each MagicWeapon request here pairs with a response 4096 above.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponDecompose_Request", Value=393216)]
      [XmlEnum(@"MSG_MagicWeaponDecompose_Request")]
      MSG_MagicWeaponDecompose_Request = 393216,
            
      [XmlEnum(@"MSG_MagicWeaponDecompose_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponDecompose_Response", Value=397312)]
      MSG_MagicWeaponDecompose_Response = 397312,
            
      /// <summary>
      /// 393217 (0x60001) pairs with 397313 (0x61001).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponFosterInfo_Request", Value=393217)]
      [XmlEnum(@"MSG_MagicWeaponFosterInfo_Request")]
      MSG_MagicWeaponFosterInfo_Request = 393217,
            
      [XmlEnum(@"MSG_MagicWeaponFosterInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponFosterInfo_Response", Value=397313)]
      MSG_MagicWeaponFosterInfo_Response = 397313,
            
      [XmlEnum(@"MSG_MagicWeaponFoster_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponFoster_Request", Value=393218)]
      MSG_MagicWeaponFoster_Request = 393218,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponFoster_Response", Value=397314)]
      [XmlEnum(@"MSG_MagicWeaponFoster_Response")]
      MSG_MagicWeaponFoster_Response = 397314,
            
      /// <summary>
      /// 393219 is 0x60003 and 397315 is 0x61003.
      /// </summary>
      [XmlEnum(@"MSG_MagicWeaponFosterAffirm_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponFosterAffirm_Request", Value=393219)]
      MSG_MagicWeaponFosterAffirm_Request = 393219,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponFosterAffirm_Response", Value=397315)]
      [XmlEnum(@"MSG_MagicWeaponFosterAffirm_Response")]
      MSG_MagicWeaponFosterAffirm_Response = 397315,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponSwallowPreview_Request", Value=393220)]
      [XmlEnum(@"MSG_MagicWeaponSwallowPreview_Request")]
      MSG_MagicWeaponSwallowPreview_Request = 393220,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponSwallowPreview_Response", Value=397316)]
      [XmlEnum(@"MSG_MagicWeaponSwallowPreview_Response")]
      MSG_MagicWeaponSwallowPreview_Response = 397316,
            
      /// <summary>
      /// 393221 (0x60005) pairs with 397317, 4096 apart.
      /// </summary>
      [XmlEnum(@"MSG_MagicWeaponSwallow_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponSwallow_Request", Value=393221)]
      MSG_MagicWeaponSwallow_Request = 393221,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponSwallow_Response", Value=397317)]
      [XmlEnum(@"MSG_MagicWeaponSwallow_Response")]
      MSG_MagicWeaponSwallow_Response = 397317,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponBookInfo_Request", Value=393222)]
      [XmlEnum(@"MSG_MagicWeaponBookInfo_Request")]
      MSG_MagicWeaponBookInfo_Request = 393222,
            
      [XmlEnum(@"MSG_MagicWeaponBookInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponBookInfo_Response", Value=397318)]
      MSG_MagicWeaponBookInfo_Response = 397318,
            
      /// <summary>
      /// 393223 (0x60007) pairs with 397319.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponBookActivateGroup_Request", Value=393223)]
      [XmlEnum(@"MSG_MagicWeaponBookActivateGroup_Request")]
      MSG_MagicWeaponBookActivateGroup_Request = 393223,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponBookActivateGroup_Response", Value=397319)]
      [XmlEnum(@"MSG_MagicWeaponBookActivateGroup_Response")]
      MSG_MagicWeaponBookActivateGroup_Response = 397319,
            
      [XmlEnum(@"MSG_CallMagicWeaponUseStone_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CallMagicWeaponUseStone_Request", Value=393224)]
      MSG_CallMagicWeaponUseStone_Request = 393224,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CallMagicWeaponUseStone_Response", Value=397320)]
      [XmlEnum(@"MSG_CallMagicWeaponUseStone_Response")]
      MSG_CallMagicWeaponUseStone_Response = 397320,
            
      /// <summary>
      /// 393225 is 0x60009 and its response 397321 is 0x61009.
      /// </summary>
      [XmlEnum(@"MSG_MagicWeaponOp_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponOp_Request", Value=393225)]
      MSG_MagicWeaponOp_Request = 393225,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponOp_Response", Value=397321)]
      [XmlEnum(@"MSG_MagicWeaponOp_Response")]
      MSG_MagicWeaponOp_Response = 397321,
            
      /// <summary>
      /// 393227 is 0x6000B, so 393226 (0x6000A) is unused in this block, and so is its would-be
      /// response 397322.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponExchange_Request", Value=393227)]
      [XmlEnum(@"MSG_MagicWeaponExchange_Request")]
      MSG_MagicWeaponExchange_Request = 393227,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponExchange_Response", Value=397323)]
      [XmlEnum(@"MSG_MagicWeaponExchange_Response")]
      MSG_MagicWeaponExchange_Response = 397323,
            
      /// <summary>
      /// 393228 (0x6000C) pairs with 397324.
      /// </summary>
      [XmlEnum(@"MSG_MagicWeaponDebrisInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponDebrisInfo_Request", Value=393228)]
      MSG_MagicWeaponDebrisInfo_Request = 393228,
            
      [XmlEnum(@"MSG_MagicWeaponDebrisInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponDebrisInfo_Response", Value=397324)]
      MSG_MagicWeaponDebrisInfo_Response = 397324,
            
      [XmlEnum(@"MSG_MagicWeaponTryAdvance_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponTryAdvance_Request", Value=393229)]
      MSG_MagicWeaponTryAdvance_Request = 393229,
            
      /// <summary>
      /// 397325 (0x6100D) is the highest MagicWeapon number. Requests here run from 0x60000 to
      /// 0x6000D.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponTryAdvance_Response", Value=397325)]
      [XmlEnum(@"MSG_MagicWeaponTryAdvance_Response")]
      MSG_MagicWeaponTryAdvance_Response = 397325,
            
      /// <summary>
      /// 458753 is 0x70001, that is 7 × 65536 + 1. Its status response 462849 is 0x71001, 4096
      /// higher.
      /// </summary>
      [XmlEnum(@"MSG_BtlHarvest_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlHarvest_Request", Value=458753)]
      MSG_BtlHarvest_Request = 458753,
            
      [XmlEnum(@"MSG_BtlHarvestCancel_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlHarvestCancel_Request", Value=458754)]
      MSG_BtlHarvestCancel_Request = 458754,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlHarvestStatus_Response", Value=462849)]
      [XmlEnum(@"MSG_BtlHarvestStatus_Response")]
      MSG_BtlHarvestStatus_Response = 462849,
            
      /// <summary>
      /// 458755 (0x70003) pairs with 462851 (0x71003), while 458754 is the cancel request between
      /// the two harvest entries.
      /// </summary>
      [XmlEnum(@"MSG_BtlMatch_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlMatch_Request", Value=458755)]
      MSG_BtlMatch_Request = 458755,
            
      [XmlEnum(@"MSG_BtlMatchCancel_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlMatchCancel_Request", Value=458756)]
      MSG_BtlMatchCancel_Request = 458756,
            
      [XmlEnum(@"MSG_BtlMatchStatus_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlMatchStatus_Response", Value=462851)]
      MSG_BtlMatchStatus_Response = 462851,
            
      /// <summary>
      /// 458757 (0x70005) is an inform-type name with a low number and no response.
      /// </summary>
      [XmlEnum(@"MSG_BtlStat_Inform")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlStat_Inform", Value=458757)]
      MSG_BtlStat_Inform = 458757,
            
      [XmlEnum(@"MSG_BtlDeliver_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlDeliver_Request", Value=458758)]
      MSG_BtlDeliver_Request = 458758,
            
      /// <summary>
      /// 462854 is 0x71006, which answers 458758 (0x70006).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlDeliver_Response", Value=462854)]
      [XmlEnum(@"MSG_BtlDeliver_Response")]
      MSG_BtlDeliver_Response = 462854,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlEndStat_Inform", Value=458759)]
      [XmlEnum(@"MSG_BtlEndStat_Inform")]
      MSG_BtlEndStat_Inform = 458759,
            
      /// <summary>
      /// 458760 (0x70008) pairs with 462856 (0x71008).
      /// </summary>
      [XmlEnum(@"MSG_BtlInspire_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlInspire_Request", Value=458760)]
      MSG_BtlInspire_Request = 458760,
            
      [XmlEnum(@"MSG_BtlInspire_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlInspire_Response", Value=462856)]
      MSG_BtlInspire_Response = 462856,
            
      /// <summary>
      /// 458763 is 0x7000B, so 458761 and 458762 (0x70009, 0x7000A) are unused.
      /// </summary>
      [XmlEnum(@"MSG_BtlMatchRes")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BtlMatchRes", Value=458763)]
      MSG_BtlMatchRes = 458763,
            
      /// <summary>
      /// 524288 is 0x80000, that is 8 × 65536 with zero low bits, and its response 528384 is
      /// 0x81000.
      /// </summary>
      [XmlEnum(@"MSG_LoginGift_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_LoginGift_Request", Value=524288)]
      MSG_LoginGift_Request = 524288,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_LoginGift_Response", Value=528384)]
      [XmlEnum(@"MSG_LoginGift_Response")]
      MSG_LoginGift_Response = 528384,
            
      /// <summary>
      /// 524289 (0x80001) has no +4096 response member; 528385 does not appear.
      /// </summary>
      [XmlEnum(@"MSG_GetLoginGift_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GetLoginGift_Request", Value=524289)]
      MSG_GetLoginGift_Request = 524289,
            
      /// <summary>
      /// 524290 is 0x80002. A name ending in _InfoImpulse is used as it stands, both in XML and in
      /// the protobuf schema name.
      /// </summary>
      [XmlEnum(@"MSG_Robolet_InfoImpulse")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Robolet_InfoImpulse", Value=524290)]
      MSG_Robolet_InfoImpulse = 524290,
            
      [XmlEnum(@"MSG_QuarterCardGift_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuarterCardGift_Request", Value=524291)]
      MSG_QuarterCardGift_Request = 524291,
            
      /// <summary>
      /// 528387 is 0x81003, which answers 524291 (0x80003).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuarterCardGift_Response", Value=528387)]
      [XmlEnum(@"MSG_QuarterCardGift_Response")]
      MSG_QuarterCardGift_Response = 528387,
            
      /// <summary>
      /// 524292 (0x80004) is the highest number in the 0x80000 block.
      /// </summary>
      [XmlEnum(@"MSG_QuarterCardInfo_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuarterCardInfo_Notice", Value=524292)]
      MSG_QuarterCardInfo_Notice = 524292,
            
      /// <summary>
      /// 589825 is 0x90001, that is 9 × 65536 + 1, and its response 593921 is 0x91001. The shop and
      /// consign pairs in this block keep that +4096 spacing.
      /// </summary>
      [XmlEnum(@"MSG_ShopList_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopList_Request", Value=589825)]
      MSG_ShopList_Request = 589825,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopList_Response", Value=593921)]
      [XmlEnum(@"MSG_ShopList_Response")]
      MSG_ShopList_Response = 593921,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopBuy_Request", Value=589826)]
      [XmlEnum(@"MSG_ShopBuy_Request")]
      MSG_ShopBuy_Request = 589826,
            
      [XmlEnum(@"MSG_ShopBuy_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopBuy_Response", Value=593922)]
      MSG_ShopBuy_Response = 593922,
            
      /// <summary>
      /// 593923 is 0x91003, a notice in the response range. 589827 (0x90003) is not a member, so
      /// this notice has no partner 4096 below it.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopGoodsSold_Notice", Value=593923)]
      [XmlEnum(@"MSG_ShopGoodsSold_Notice")]
      MSG_ShopGoodsSold_Notice = 593923,
            
      /// <summary>
      /// 589828 (0x90004) pairs with 593924 (0x91004).
      /// </summary>
      [XmlEnum(@"MSG_ShopInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopInfo_Request", Value=589828)]
      MSG_ShopInfo_Request = 589828,
            
      [XmlEnum(@"MSG_ShopInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopInfo_Response", Value=593924)]
      MSG_ShopInfo_Response = 593924,
            
      [XmlEnum(@"MSG_ShopGoodsBuy_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopGoodsBuy_Request", Value=589829)]
      MSG_ShopGoodsBuy_Request = 589829,
            
      [XmlEnum(@"MSG_ShopGoodsBuy_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopGoodsBuy_Response", Value=593925)]
      MSG_ShopGoodsBuy_Response = 593925,
            
      /// <summary>
      /// 589830 is 0x90006 and 593926 is 0x91006.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopRefresh_Request", Value=589830)]
      [XmlEnum(@"MSG_ShopRefresh_Request")]
      MSG_ShopRefresh_Request = 589830,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ShopRefresh_Response", Value=593926)]
      [XmlEnum(@"MSG_ShopRefresh_Response")]
      MSG_ShopRefresh_Response = 593926,
            
      [XmlEnum(@"MSG_MallGoodsBuy_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MallGoodsBuy_Request", Value=589831)]
      MSG_MallGoodsBuy_Request = 589831,
            
      [XmlEnum(@"MSG_MallGoodsBuy_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MallGoodsBuy_Response", Value=593927)]
      MSG_MallGoodsBuy_Response = 593927,
            
      /// <summary>
      /// 589832 (0x90008) pairs with 593928.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MallInfo_Request", Value=589832)]
      [XmlEnum(@"MSG_MallInfo_Request")]
      MSG_MallInfo_Request = 589832,
            
      [XmlEnum(@"MSG_MallInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MallInfo_Response", Value=593928)]
      MSG_MallInfo_Response = 593928,
            
      [XmlEnum(@"MSG_BackGoodsBuy_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BackGoodsBuy_Request", Value=589833)]
      MSG_BackGoodsBuy_Request = 589833,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BackGoodsBuy_Response", Value=593929)]
      [XmlEnum(@"MSG_BackGoodsBuy_Response")]
      MSG_BackGoodsBuy_Response = 593929,
            
      /// <summary>
      /// 589834 is 0x9000A. This block counts through hex A without a gap, unlike the quest block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BuyBackInfo_Request", Value=589834)]
      [XmlEnum(@"MSG_BuyBackInfo_Request")]
      MSG_BuyBackInfo_Request = 589834,
            
      [XmlEnum(@"MSG_BuyBackInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BuyBackInfo_Response", Value=593930)]
      MSG_BuyBackInfo_Response = 593930,
            
      /// <summary>
      /// 589835 (0x9000B) starts the consign pairs, which run through 589841 with responses 593931
      /// to 593937.
      /// </summary>
      [XmlEnum(@"MSG_Consign_List_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_List_Request", Value=589835)]
      MSG_Consign_List_Request = 589835,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_List_Response", Value=593931)]
      [XmlEnum(@"MSG_Consign_List_Response")]
      MSG_Consign_List_Response = 593931,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_Up_Request", Value=589836)]
      [XmlEnum(@"MSG_Consign_Up_Request")]
      MSG_Consign_Up_Request = 589836,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_Up_Response", Value=593932)]
      [XmlEnum(@"MSG_Consign_Up_Response")]
      MSG_Consign_Up_Response = 593932,
            
      /// <summary>
      /// 589837 (0x9000D) pairs with 593933 (0x9100D).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_Down_Request", Value=589837)]
      [XmlEnum(@"MSG_Consign_Down_Request")]
      MSG_Consign_Down_Request = 589837,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_Down_Response", Value=593933)]
      [XmlEnum(@"MSG_Consign_Down_Response")]
      MSG_Consign_Down_Response = 593933,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_Buy_Request", Value=589838)]
      [XmlEnum(@"MSG_Consign_Buy_Request")]
      MSG_Consign_Buy_Request = 589838,
            
      [XmlEnum(@"MSG_Consign_Buy_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_Buy_Response", Value=593934)]
      MSG_Consign_Buy_Response = 593934,
            
      /// <summary>
      /// 589839 (0x9000F) pairs with 593935, and 589840 (0x90010) comes right after it.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_MyList_Request", Value=589839)]
      [XmlEnum(@"MSG_Consign_MyList_Request")]
      MSG_Consign_MyList_Request = 589839,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_MyList_Response", Value=593935)]
      [XmlEnum(@"MSG_Consign_MyList_Response")]
      MSG_Consign_MyList_Response = 593935,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_Tip_Request", Value=589840)]
      [XmlEnum(@"MSG_Consign_Tip_Request")]
      MSG_Consign_Tip_Request = 589840,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_Tip_Response", Value=593936)]
      [XmlEnum(@"MSG_Consign_Tip_Response")]
      MSG_Consign_Tip_Response = 593936,
            
      /// <summary>
      /// 589841 is 0x90011 and its response 593937 is 0x91011.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_GetReward_Request", Value=589841)]
      [XmlEnum(@"MSG_Consign_GetReward_Request")]
      MSG_Consign_GetReward_Request = 589841,
            
      [XmlEnum(@"MSG_Consign_GetReward_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Consign_GetReward_Response", Value=593937)]
      MSG_Consign_GetReward_Response = 593937,
            
      /// <summary>
      /// 589842 (0x90012) pairs with 593938.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ExchangeShop_Info_Request", Value=589842)]
      [XmlEnum(@"MSG_ExchangeShop_Info_Request")]
      MSG_ExchangeShop_Info_Request = 589842,
            
      [XmlEnum(@"MSG_ExchangeShop_Info_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ExchangeShop_Info_Response", Value=593938)]
      MSG_ExchangeShop_Info_Response = 593938,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ExchangeShop_Ex_Request", Value=589843)]
      [XmlEnum(@"MSG_ExchangeShop_Ex_Request")]
      MSG_ExchangeShop_Ex_Request = 589843,
            
      /// <summary>
      /// 593939 is 0x91013, the highest number in the 0x90000 block. Its request is 589843
      /// (0x90013).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ExchangeShop_Ex_Response", Value=593939)]
      [XmlEnum(@"MSG_ExchangeShop_Ex_Response")]
      MSG_ExchangeShop_Ex_Response = 593939,
            
      /// <summary>
      /// 655361 is 0xA0001 and its response 655362 is one higher. These are the only two members in
      /// the 0xA0000 block.
      /// </summary>
      [XmlEnum(@"MSG_ChangeJob_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ChangeJob_Request", Value=655361)]
      MSG_ChangeJob_Request = 655361,
            
      [XmlEnum(@"MSG_ChangeJob_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ChangeJob_Response", Value=655362)]
      MSG_ChangeJob_Response = 655362,
            
      /// <summary>
      /// 720897 is 0xB0001, that is 11 × 65536 + 1. Most gem pairs here are one apart, with no 4096
      /// offset.
      /// </summary>
      [XmlEnum(@"MSG_GemState_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemState_Request", Value=720897)]
      MSG_GemState_Request = 720897,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemState_Response", Value=720898)]
      [XmlEnum(@"MSG_GemState_Response")]
      MSG_GemState_Response = 720898,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemCompose_Request", Value=720899)]
      [XmlEnum(@"MSG_GemCompose_Request")]
      MSG_GemCompose_Request = 720899,
            
      /// <summary>
      /// 770051 is 0xBC003, which is 0xB0003 with 0xC000 added: 720899 + 49152 = 770051. It is the
      /// one gem entry outside the 0xB00xx range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemCompose_Response", Value=770051)]
      [XmlEnum(@"MSG_GemCompose_Response")]
      MSG_GemCompose_Response = 770051,
            
      /// <summary>
      /// 720900 (0xB0004) and 720901 are one apart, as are the transform, enchase, remove and
      /// unlock pairs through 720909.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemQuickCompose_Request", Value=720900)]
      [XmlEnum(@"MSG_GemQuickCompose_Request")]
      MSG_GemQuickCompose_Request = 720900,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemQuickCompose_Response", Value=720901)]
      [XmlEnum(@"MSG_GemQuickCompose_Response")]
      MSG_GemQuickCompose_Response = 720901,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemTransform_Request", Value=720902)]
      [XmlEnum(@"MSG_GemTransform_Request")]
      MSG_GemTransform_Request = 720902,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemTransform_Response", Value=720903)]
      [XmlEnum(@"MSG_GemTransform_Response")]
      MSG_GemTransform_Response = 720903,
            
      /// <summary>
      /// 720904 is 0xB0008 and 720905 is 0xB0009.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemEnchase_Request", Value=720904)]
      [XmlEnum(@"MSG_GemEnchase_Request")]
      MSG_GemEnchase_Request = 720904,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemEnchase_Response", Value=720905)]
      [XmlEnum(@"MSG_GemEnchase_Response")]
      MSG_GemEnchase_Response = 720905,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemRemove_Request", Value=720906)]
      [XmlEnum(@"MSG_GemRemove_Request")]
      MSG_GemRemove_Request = 720906,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemRemove_Response", Value=720907)]
      [XmlEnum(@"MSG_GemRemove_Response")]
      MSG_GemRemove_Response = 720907,
            
      /// <summary>
      /// 720908 (0xB000C) pairs with 720909 (0xB000D).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemUnlock_Request", Value=720908)]
      [XmlEnum(@"MSG_GemUnlock_Request")]
      MSG_GemUnlock_Request = 720908,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemUnlock_Response", Value=720909)]
      [XmlEnum(@"MSG_GemUnlock_Response")]
      MSG_GemUnlock_Response = 720909,
            
      /// <summary>
      /// 720910 is 0xB000E and 720911 is 0xB000F; the gem numbers count straight through A to F.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemComposeQuick_Query_Request", Value=720910)]
      [XmlEnum(@"MSG_GemComposeQuick_Query_Request")]
      MSG_GemComposeQuick_Query_Request = 720910,
            
      [XmlEnum(@"MSG_GemComposeQuick_Query_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemComposeQuick_Query_Response", Value=720911)]
      MSG_GemComposeQuick_Query_Response = 720911,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemComposeQuick_Compose_Request", Value=720912)]
      [XmlEnum(@"MSG_GemComposeQuick_Compose_Request")]
      MSG_GemComposeQuick_Compose_Request = 720912,
            
      /// <summary>
      /// 720913 (0xB0011) is the highest gem number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GemComposeQuick_Compose_Response", Value=720913)]
      [XmlEnum(@"MSG_GemComposeQuick_Compose_Response")]
      MSG_GemComposeQuick_Compose_Response = 720913,
            
      /// <summary>
      /// 786433 is 0xC0001, that is 12 × 65536 + 1. The dungeon block mixes +1, +4096 and unpaired
      /// numbers.
      /// </summary>
      [XmlEnum(@"MSG_DungeonRestart_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonRestart_Request", Value=786433)]
      MSG_DungeonRestart_Request = 786433,
            
      [XmlEnum(@"MSG_DungeonNext_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonNext_Request", Value=786434)]
      MSG_DungeonNext_Request = 786434,
            
      /// <summary>
      /// 786435 is 0xC0003. The identifier and XmlEnum text keep the spelling Requrest, and both
      /// serializers use that exact text.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonReward_Requrest", Value=786435)]
      [XmlEnum(@"MSG_DungeonReward_Requrest")]
      MSG_DungeonReward_Requrest = 786435,
            
      /// <summary>
      /// 786436 (0xC0004) is a response in the low range, with no 4096 offset.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonState_Response", Value=786436)]
      [XmlEnum(@"MSG_DungeonState_Response")]
      MSG_DungeonState_Response = 786436,
            
      /// <summary>
      /// 786437 (0xC0005) and 786438 are a request and response one apart.
      /// </summary>
      [XmlEnum(@"MSG_Callfriend_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Callfriend_Request", Value=786437)]
      MSG_Callfriend_Request = 786437,
            
      [XmlEnum(@"MSG_Callfriend_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Callfriend_Response", Value=786438)]
      MSG_Callfriend_Response = 786438,
            
      /// <summary>
      /// 786439 is 0xC0007 and its response 790535 is 0xC1007, 4096 higher.
      /// </summary>
      [XmlEnum(@"MSG_ApplyTeam_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ApplyTeam_Request", Value=786439)]
      MSG_ApplyTeam_Request = 786439,
            
      [XmlEnum(@"MSG_ApplyTeam_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ApplyTeam_Response", Value=790535)]
      MSG_ApplyTeam_Response = 790535,
            
      /// <summary>
      /// 786440 (0xC0008) and 786441 (0xC0009) are again one apart.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ActivityTeamList_Request", Value=786440)]
      [XmlEnum(@"MSG_ActivityTeamList_Request")]
      MSG_ActivityTeamList_Request = 786440,
            
      [XmlEnum(@"MSG_ActivityTeamList_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ActivityTeamList_Response", Value=786441)]
      MSG_ActivityTeamList_Response = 786441,
            
      /// <summary>
      /// 786448 is 0xC0010, so 786442 through 786447 (0xC000A–0xC000F) are unused. Its response
      /// 790544 is 0xC1010.
      /// </summary>
      [XmlEnum(@"MSG_ForceApplyTeam_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ForceApplyTeam_Request", Value=786448)]
      MSG_ForceApplyTeam_Request = 786448,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ForceApplyTeam_Response", Value=790544)]
      [XmlEnum(@"MSG_ForceApplyTeam_Response")]
      MSG_ForceApplyTeam_Response = 790544,
            
      /// <summary>
      /// 786449 (0xC0011) and 786450 are one apart.
      /// </summary>
      [XmlEnum(@"MSG_QuickBuildTeam_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuickBuildTeam_Request", Value=786449)]
      MSG_QuickBuildTeam_Request = 786449,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_QuickBuildTeam_Response", Value=786450)]
      [XmlEnum(@"MSG_QuickBuildTeam_Response")]
      MSG_QuickBuildTeam_Response = 786450,
            
      /// <summary>
      /// 786451 (0xC0013) pairs with 790547 (0xC1013), 4096 higher.
      /// </summary>
      [XmlEnum(@"MSG_DungeonEnter_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonEnter_Request", Value=786451)]
      MSG_DungeonEnter_Request = 786451,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonEnter_Response", Value=790547)]
      [XmlEnum(@"MSG_DungeonEnter_Response")]
      MSG_DungeonEnter_Response = 790547,
            
      /// <summary>
      /// 786452 (0xC0014) pairs with 790548.
      /// </summary>
      [XmlEnum(@"MSG_DungeonLeave_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonLeave_Request", Value=786452)]
      MSG_DungeonLeave_Request = 786452,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonLeave_Response", Value=790548)]
      [XmlEnum(@"MSG_DungeonLeave_Response")]
      MSG_DungeonLeave_Response = 790548,
            
      /// <summary>
      /// 786453 is 0xC0015 and 790549 is 0xC1015.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonStart_Request", Value=786453)]
      [XmlEnum(@"MSG_DungeonStart_Request")]
      MSG_DungeonStart_Request = 786453,
            
      [XmlEnum(@"MSG_DungeonStart_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonStart_Response", Value=790549)]
      MSG_DungeonStart_Response = 790549,
            
      /// <summary>
      /// 786454 (0xC0016) pairs with 790550.
      /// </summary>
      [XmlEnum(@"MSG_DungeonList_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonList_Request", Value=786454)]
      MSG_DungeonList_Request = 786454,
            
      [XmlEnum(@"MSG_DungeonList_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonList_Response", Value=790550)]
      MSG_DungeonList_Response = 790550,
            
      /// <summary>
      /// 786455 (0xC0017) is a notice in the low range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonSettleUp_Notice", Value=786455)]
      [XmlEnum(@"MSG_DungeonSettleUp_Notice")]
      MSG_DungeonSettleUp_Notice = 786455,
            
      /// <summary>
      /// 786456 (0xC0018) pairs with 790552 (0xC1018).
      /// </summary>
      [XmlEnum(@"MSG_DungeonDraw_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonDraw_Request", Value=786456)]
      MSG_DungeonDraw_Request = 786456,
            
      [XmlEnum(@"MSG_DungeonDraw_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonDraw_Response", Value=790552)]
      MSG_DungeonDraw_Response = 790552,
            
      /// <summary>
      /// 786457 and 786458 (0xC0019, 0xC001A) are notices with plain low numbers, so this stretch
      /// counts through A.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonStat_Notice", Value=786457)]
      [XmlEnum(@"MSG_DungeonStat_Notice")]
      MSG_DungeonStat_Notice = 786457,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonMonsterWave_Notice", Value=786458)]
      [XmlEnum(@"MSG_DungeonMonsterWave_Notice")]
      MSG_DungeonMonsterWave_Notice = 786458,
            
      /// <summary>
      /// 786459 is 0xC001B.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonRecoverMedicinePrice_Notice", Value=786459)]
      [XmlEnum(@"MSG_DungeonRecoverMedicinePrice_Notice")]
      MSG_DungeonRecoverMedicinePrice_Notice = 786459,
            
      /// <summary>
      /// 786460 (0xC001C) pairs with 790556 (0xC101C).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonRush_Request", Value=786460)]
      [XmlEnum(@"MSG_DungeonRush_Request")]
      MSG_DungeonRush_Request = 786460,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonRush_Response", Value=790556)]
      [XmlEnum(@"MSG_DungeonRush_Response")]
      MSG_DungeonRush_Response = 790556,
            
      /// <summary>
      /// 786461 and 786462 (0xC001D, 0xC001E) are notices. 786463 (0xC001F) is unused.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonRun_Notice", Value=786461)]
      [XmlEnum(@"MSG_DungeonRun_Notice")]
      MSG_DungeonRun_Notice = 786461,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonUnlock_Notice", Value=786462)]
      [XmlEnum(@"MSG_DungeonUnlock_Notice")]
      MSG_DungeonUnlock_Notice = 786462,
            
      /// <summary>
      /// 786464 is 0xC0020 and its response 790560 is 0xC1020.
      /// </summary>
      [XmlEnum(@"MSG_DungeonResetCount_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonResetCount_Request", Value=786464)]
      MSG_DungeonResetCount_Request = 786464,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonResetCount_Response", Value=790560)]
      [XmlEnum(@"MSG_DungeonResetCount_Response")]
      MSG_DungeonResetCount_Response = 790560,
            
      /// <summary>
      /// 786465 (0xC0021) pairs with 790561, and 786466 with 790562 just below.
      /// </summary>
      [XmlEnum(@"MSG_DungeonGetRoadChest_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonGetRoadChest_Request", Value=786465)]
      MSG_DungeonGetRoadChest_Request = 786465,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonGetRoadChest_Response", Value=790561)]
      [XmlEnum(@"MSG_DungeonGetRoadChest_Response")]
      MSG_DungeonGetRoadChest_Response = 790561,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonGetRegionChest_Request", Value=786466)]
      [XmlEnum(@"MSG_DungeonGetRegionChest_Request")]
      MSG_DungeonGetRegionChest_Request = 786466,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonGetRegionChest_Response", Value=790562)]
      [XmlEnum(@"MSG_DungeonGetRegionChest_Response")]
      MSG_DungeonGetRegionChest_Response = 790562,
            
      /// <summary>
      /// 790563 is 0xC1023, a notice in the response range. 786467 (0xC0023) is not a member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonOpposite_Notice", Value=790563)]
      [XmlEnum(@"MSG_DungeonOpposite_Notice")]
      MSG_DungeonOpposite_Notice = 790563,
            
      /// <summary>
      /// 786468 (0xC0024) pairs with 790564 (0xC1024).
      /// </summary>
      [XmlEnum(@"MSG_DungeonGetInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonGetInfo_Request", Value=786468)]
      MSG_DungeonGetInfo_Request = 786468,
            
      [XmlEnum(@"MSG_DungeonGetInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonGetInfo_Response", Value=790564)]
      MSG_DungeonGetInfo_Response = 790564,
            
      /// <summary>
      /// 786469 (0xC0025) pairs with 790565.
      /// </summary>
      [XmlEnum(@"MSG_DungeonListBuyEnterTimes_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonListBuyEnterTimes_Request", Value=786469)]
      MSG_DungeonListBuyEnterTimes_Request = 786469,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonListBuyEnterTimes_Response", Value=790565)]
      [XmlEnum(@"MSG_DungeonListBuyEnterTimes_Response")]
      MSG_DungeonListBuyEnterTimes_Response = 790565,
            
      /// <summary>
      /// 790566 is 0xC1026, a notice with no member 4096 below it; 786470 does not appear.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonTeamEnterVerify_Notice", Value=790566)]
      [XmlEnum(@"MSG_DungeonTeamEnterVerify_Notice")]
      MSG_DungeonTeamEnterVerify_Notice = 790566,
            
      /// <summary>
      /// 786471 (0xC0027) pairs with 790567 (0xC1027).
      /// </summary>
      [XmlEnum(@"MSG_DungeonPlayerConfirm_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonPlayerConfirm_Request", Value=786471)]
      MSG_DungeonPlayerConfirm_Request = 786471,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonPlayerConfirm_Response", Value=790567)]
      [XmlEnum(@"MSG_DungeonPlayerConfirm_Response")]
      MSG_DungeonPlayerConfirm_Response = 790567,
            
      /// <summary>
      /// 790568, 790569 and 790570 (0xC1028–0xC102A) are consecutive notices in the response range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonPlayerRefuseEnterDungeon_Notice", Value=790568)]
      [XmlEnum(@"MSG_DungeonPlayerRefuseEnterDungeon_Notice")]
      MSG_DungeonPlayerRefuseEnterDungeon_Notice = 790568,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonPlayerInconformityEnterCondition_Notice", Value=790569)]
      [XmlEnum(@"MSG_DungeonPlayerInconformityEnterCondition_Notice")]
      MSG_DungeonPlayerInconformityEnterCondition_Notice = 790569,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonPlayerConfirmEnterOffline_Notice", Value=790570)]
      [XmlEnum(@"MSG_DungeonPlayerConfirmEnterOffline_Notice")]
      MSG_DungeonPlayerConfirmEnterOffline_Notice = 790570,
            
      /// <summary>
      /// 786475 is 0xC002B and its response 790571 is 0xC102B.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonStoryOp_Request", Value=786475)]
      [XmlEnum(@"MSG_DungeonStoryOp_Request")]
      MSG_DungeonStoryOp_Request = 786475,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonStoryOp_Response", Value=790571)]
      [XmlEnum(@"MSG_DungeonStoryOp_Response")]
      MSG_DungeonStoryOp_Response = 790571,
            
      /// <summary>
      /// 790572 (0xC102C) is a notice and 790573 (0xC102D) is a report, both in the response range.
      /// </summary>
      [XmlEnum(@"MSG_DungeonClientEvent_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonClientEvent_Notice", Value=790572)]
      MSG_DungeonClientEvent_Notice = 790572,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EGSToAISEvent_Report", Value=790573)]
      [XmlEnum(@"MSG_EGSToAISEvent_Report")]
      MSG_EGSToAISEvent_Report = 790573,
            
      /// <summary>
      /// 786478 is 0xC002E, a report placed in the low range, unlike the report just above it.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EnterDynamicPlace_Report", Value=786478)]
      [XmlEnum(@"MSG_EnterDynamicPlace_Report")]
      MSG_EnterDynamicPlace_Report = 786478,
            
      /// <summary>
      /// 790575 is 0xC102F.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeleportPlayer_Notice", Value=790575)]
      [XmlEnum(@"MSG_TeleportPlayer_Notice")]
      MSG_TeleportPlayer_Notice = 790575,
            
      /// <summary>
      /// 786480 (0xC0030) is a report in the low range.
      /// </summary>
      [XmlEnum(@"MSG_ProcessCollect_Report")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ProcessCollect_Report", Value=786480)]
      MSG_ProcessCollect_Report = 786480,
            
      /// <summary>
      /// 786481 (0xC0031) pairs with 790577 (0xC1031).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_OpCollection_Request", Value=786481)]
      [XmlEnum(@"MSG_OpCollection_Request")]
      MSG_OpCollection_Request = 786481,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_OpCollection_Response", Value=790577)]
      [XmlEnum(@"MSG_OpCollection_Response")]
      MSG_OpCollection_Response = 790577,
            
      /// <summary>
      /// 786482 (0xC0032) pairs with 790578 (0xC1032).
      /// </summary>
      [XmlEnum(@"MSG_SpawnBot_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SpawnBot_Request", Value=786482)]
      MSG_SpawnBot_Request = 786482,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SpawnBot_Response", Value=790578)]
      [XmlEnum(@"MSG_SpawnBot_Response")]
      MSG_SpawnBot_Response = 790578,
            
      /// <summary>
      /// 790579, 790580 and 790581 (0xC1033–0xC1035) are notices in the response range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonPlayerWildBossDmgRankNotice", Value=790579)]
      [XmlEnum(@"MSG_DungeonPlayerWildBossDmgRankNotice")]
      MSG_DungeonPlayerWildBossDmgRankNotice = 790579,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonPlayerWildBossDmgNotice", Value=790580)]
      [XmlEnum(@"MSG_DungeonPlayerWildBossDmgNotice")]
      MSG_DungeonPlayerWildBossDmgNotice = 790580,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonDisPlayWildBossDmgTableNotice", Value=790581)]
      [XmlEnum(@"MSG_DungeonDisPlayWildBossDmgTableNotice")]
      MSG_DungeonDisPlayWildBossDmgTableNotice = 790581,
            
      /// <summary>
      /// 786486 is 0xC0036.
      /// </summary>
      [XmlEnum(@"MSG_DungeonWildBossLocation_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonWildBossLocation_Request", Value=786486)]
      MSG_DungeonWildBossLocation_Request = 786486,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonWildBossLocation_Response", Value=790583)]
      [XmlEnum(@"MSG_DungeonWildBossLocation_Response")]
      MSG_DungeonWildBossLocation_Response = 790583,
            
      /// <summary>
      /// 790584 and 790585 (0xC1038, 0xC1039) are notices.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonIsSearchingWildBossNotice", Value=790584)]
      [XmlEnum(@"MSG_DungeonIsSearchingWildBossNotice")]
      MSG_DungeonIsSearchingWildBossNotice = 790584,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonPlayerTooLongNotAttackWildBossNotice", Value=790585)]
      [XmlEnum(@"MSG_DungeonPlayerTooLongNotAttackWildBossNotice")]
      MSG_DungeonPlayerTooLongNotAttackWildBossNotice = 790585,
            
      /// <summary>
      /// 786490 is 0xC003A, a report in the low range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EntityKill_Report", Value=786490)]
      [XmlEnum(@"MSG_EntityKill_Report")]
      MSG_EntityKill_Report = 786490,
            
      /// <summary>
      /// 790587, 790588, 790589 and 790590 (0xC103B–0xC103E) are notices.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SceneFail_Notice", Value=790587)]
      [XmlEnum(@"MSG_SceneFail_Notice")]
      MSG_SceneFail_Notice = 790587,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BotChangeHp_Notice", Value=790588)]
      [XmlEnum(@"MSG_BotChangeHp_Notice")]
      MSG_BotChangeHp_Notice = 790588,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GroupSpawn_Notice", Value=790589)]
      [XmlEnum(@"MSG_GroupSpawn_Notice")]
      MSG_GroupSpawn_Notice = 790589,
            
      [XmlEnum(@"MSG_NewGroupMonsterCome_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewGroupMonsterCome_Notice", Value=790590)]
      MSG_NewGroupMonsterCome_Notice = 790590,
            
      /// <summary>
      /// 786495 is 0xC003F and its response 790591 is 0xC103F, 4096 higher.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Respawn_Request", Value=786495)]
      [XmlEnum(@"MSG_Respawn_Request")]
      MSG_Respawn_Request = 786495,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Respawn_Response", Value=790591)]
      [XmlEnum(@"MSG_Respawn_Response")]
      MSG_Respawn_Response = 790591,
            
      /// <summary>
      /// 786496 is 0xC0040, a report in the low range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EntityExeSkill_Report", Value=786496)]
      [XmlEnum(@"MSG_EntityExeSkill_Report")]
      MSG_EntityExeSkill_Report = 786496,
            
      /// <summary>
      /// 790593, 790594 and 790595 (0xC1041–0xC1043) are notices.
      /// </summary>
      [XmlEnum(@"MSG_AISystemBuff_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AISystemBuff_Notice", Value=790593)]
      MSG_AISystemBuff_Notice = 790593,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AISystemSkill_Notice", Value=790594)]
      [XmlEnum(@"MSG_AISystemSkill_Notice")]
      MSG_AISystemSkill_Notice = 790594,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AIDungeonSettle_Notice", Value=790595)]
      [XmlEnum(@"MSG_AIDungeonSettle_Notice")]
      MSG_AIDungeonSettle_Notice = 790595,
            
      /// <summary>
      /// 786500 is 0xC0044, a notice placed in the low range.
      /// </summary>
      [XmlEnum(@"MSG_StarRatingInfo_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_StarRatingInfo_Notice", Value=786500)]
      MSG_StarRatingInfo_Notice = 786500,
            
      /// <summary>
      /// 786501 is 0xC0045.
      /// </summary>
      [XmlEnum(@"MSG_EnterLinkDungeon_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EnterLinkDungeon_Request", Value=786501)]
      MSG_EnterLinkDungeon_Request = 786501,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_LinkDungeon_Result_Notice", Value=790598)]
      [XmlEnum(@"MSG_LinkDungeon_Result_Notice")]
      MSG_LinkDungeon_Result_Notice = 790598,
            
      /// <summary>
      /// 790599 and 790600 (0xC1047, 0xC1048) are notices.
      /// </summary>
      [XmlEnum(@"MSG_WorldBossRank_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_WorldBossRank_Notice", Value=790599)]
      MSG_WorldBossRank_Notice = 790599,
            
      [XmlEnum(@"MSG_WorldBossResult_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_WorldBossResult_Notice", Value=790600)]
      MSG_WorldBossResult_Notice = 790600,
            
      /// <summary>
      /// 786505 is 0xC0049 and its response 790601 is 0xC1049, 4096 higher.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_WorldBossEnterRequest", Value=786505)]
      [XmlEnum(@"MSG_WorldBossEnterRequest")]
      MSG_WorldBossEnterRequest = 786505,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_WorldBossEnterResponse", Value=790601)]
      [XmlEnum(@"MSG_WorldBossEnterResponse")]
      MSG_WorldBossEnterResponse = 790601,
            
      /// <summary>
      /// 790608 is 0xC1050, so 790602 through 790607 (0xC104A–0xC104F) are unused.
      /// </summary>
      [XmlEnum(@"MSG_WorldBossOpen_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_WorldBossOpen_Notice", Value=790608)]
      MSG_WorldBossOpen_Notice = 790608,
            
      [XmlEnum(@"MSG_DungeonContinueKill_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DungeonContinueKill_Notice", Value=790609)]
      MSG_DungeonContinueKill_Notice = 790609,
            
      [XmlEnum(@"MSG_MatchEnter_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchEnter_Notice", Value=790610)]
      MSG_MatchEnter_Notice = 790610,
            
      /// <summary>
      /// 790611 (0xC1053) is the highest dungeon number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CancelCollection_Notice", Value=790611)]
      [XmlEnum(@"MSG_CancelCollection_Notice")]
      MSG_CancelCollection_Notice = 790611,
            
      /// <summary>
      /// 851969 is 0xD0001, that is 13 × 65536 + 1, and 851970 is 0xD0002. This block has only
      /// these two members.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MailBox_Response", Value=851969)]
      [XmlEnum(@"MSG_MailBox_Response")]
      MSG_MailBox_Response = 851969,
            
      [XmlEnum(@"MSG_MailBox_Require")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MailBox_Require", Value=851970)]
      MSG_MailBox_Require = 851970,
            
      /// <summary>
      /// 917509 is 0xE0005; 917505 to 917508 are unused. This request and its response 917510 are
      /// one apart.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventInspire_Request", Value=917509)]
      [XmlEnum(@"MSG_EventInspire_Request")]
      MSG_EventInspire_Request = 917509,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventInspire_Response", Value=917510)]
      [XmlEnum(@"MSG_EventInspire_Response")]
      MSG_EventInspire_Response = 917510,
            
      /// <summary>
      /// 917511 and 917512 (0xE0007, 0xE0008) are responses with no request partner.
      /// </summary>
      [XmlEnum(@"MSG_EventSummonStat_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventSummonStat_Response", Value=917511)]
      MSG_EventSummonStat_Response = 917511,
            
      [XmlEnum(@"MSG_EventSummonEndStat_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventSummonEndStat_Response", Value=917512)]
      MSG_EventSummonEndStat_Response = 917512,
            
      /// <summary>
      /// 917513 (0xE0009) and 917514 are one apart. So are the JuBaoPen purchase and gift pairs
      /// below, through 917518.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventJuBaoPenState_Request", Value=917513)]
      [XmlEnum(@"MSG_EventJuBaoPenState_Request")]
      MSG_EventJuBaoPenState_Request = 917513,
            
      [XmlEnum(@"MSG_EventJuBaoPenState_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventJuBaoPenState_Response", Value=917514)]
      MSG_EventJuBaoPenState_Response = 917514,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventPurchaseJuBaoPen_Request", Value=917515)]
      [XmlEnum(@"MSG_EventPurchaseJuBaoPen_Request")]
      MSG_EventPurchaseJuBaoPen_Request = 917515,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventPurchaseJuBaoPen_Response", Value=917516)]
      [XmlEnum(@"MSG_EventPurchaseJuBaoPen_Response")]
      MSG_EventPurchaseJuBaoPen_Response = 917516,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventGetJuBaoPenGift_Request", Value=917517)]
      [XmlEnum(@"MSG_EventGetJuBaoPenGift_Request")]
      MSG_EventGetJuBaoPenGift_Request = 917517,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventGetJuBaoPenGift_Response", Value=917518)]
      [XmlEnum(@"MSG_EventGetJuBaoPenGift_Response")]
      MSG_EventGetJuBaoPenGift_Response = 917518,
            
      /// <summary>
      /// 917519 (0xE000F) and 917520 (0xE0010) are one apart; the numbers here count through hex F.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventLivenessInfo_Request", Value=917519)]
      [XmlEnum(@"MSG_EventLivenessInfo_Request")]
      MSG_EventLivenessInfo_Request = 917519,
            
      [XmlEnum(@"MSG_EventLivenessInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventLivenessInfo_Response", Value=917520)]
      MSG_EventLivenessInfo_Response = 917520,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventLivenessGetReward_Request", Value=917521)]
      [XmlEnum(@"MSG_EventLivenessGetReward_Request")]
      MSG_EventLivenessGetReward_Request = 917521,
            
      [XmlEnum(@"MSG_EventLivenessGetReward_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventLivenessGetReward_Response", Value=917522)]
      MSG_EventLivenessGetReward_Response = 917522,
            
      /// <summary>
      /// 917523 and 917524 (0xE0013, 0xE0014) are notices.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ActivityEntry_Notice", Value=917523)]
      [XmlEnum(@"MSG_ActivityEntry_Notice")]
      MSG_ActivityEntry_Notice = 917523,
            
      [XmlEnum(@"MSG_NewCharacter_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewCharacter_Notice", Value=917524)]
      MSG_NewCharacter_Notice = 917524,
            
      /// <summary>
      /// 917552 is 0xE0030.
      /// </summary>
      [XmlEnum(@"MSG_EventJoinActivity_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventJoinActivity_Request", Value=917552)]
      MSG_EventJoinActivity_Request = 917552,
            
      /// <summary>
      /// 917553 (0xE0031) pairs with 921649 (0xE1031), 4096 higher. The tower pairs below follow
      /// this spacing.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerInfo_Request", Value=917553)]
      [XmlEnum(@"MSG_TowerInfo_Request")]
      MSG_TowerInfo_Request = 917553,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerInfo_Response", Value=921649)]
      [XmlEnum(@"MSG_TowerInfo_Response")]
      MSG_TowerInfo_Response = 921649,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerGetFirstAward_Request", Value=917554)]
      [XmlEnum(@"MSG_TowerGetFirstAward_Request")]
      MSG_TowerGetFirstAward_Request = 917554,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerGetFirstAward_Response", Value=921650)]
      [XmlEnum(@"MSG_TowerGetFirstAward_Response")]
      MSG_TowerGetFirstAward_Response = 921650,
            
      /// <summary>
      /// 917555 (0xE0033) pairs with 921651.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerGetStageAward_Request", Value=917555)]
      [XmlEnum(@"MSG_TowerGetStageAward_Request")]
      MSG_TowerGetStageAward_Request = 917555,
            
      [XmlEnum(@"MSG_TowerGetStageAward_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerGetStageAward_Response", Value=921651)]
      MSG_TowerGetStageAward_Response = 921651,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerReset_Request", Value=917556)]
      [XmlEnum(@"MSG_TowerReset_Request")]
      MSG_TowerReset_Request = 917556,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerReset_Response", Value=921652)]
      [XmlEnum(@"MSG_TowerReset_Response")]
      MSG_TowerReset_Response = 921652,
            
      /// <summary>
      /// 917557 (0xE0035) pairs with 921653.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerRush_Request", Value=917557)]
      [XmlEnum(@"MSG_TowerRush_Request")]
      MSG_TowerRush_Request = 917557,
            
      [XmlEnum(@"MSG_TowerRush_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerRush_Response", Value=921653)]
      MSG_TowerRush_Response = 921653,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EnterTower_Request", Value=917558)]
      [XmlEnum(@"MSG_EnterTower_Request")]
      MSG_EnterTower_Request = 917558,
            
      [XmlEnum(@"MSG_EnterTower_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EnterTower_Response", Value=921654)]
      MSG_EnterTower_Response = 921654,
            
      /// <summary>
      /// 917559 (0xE0037) is a notice with no response member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerDungeonEnd_Notice", Value=917559)]
      [XmlEnum(@"MSG_TowerDungeonEnd_Notice")]
      MSG_TowerDungeonEnd_Notice = 917559,
            
      /// <summary>
      /// 917560 (0xE0038) pairs with 921656 (0xE1038).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerRushState_Request", Value=917560)]
      [XmlEnum(@"MSG_TowerRushState_Request")]
      MSG_TowerRushState_Request = 917560,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerRushState_Response", Value=921656)]
      [XmlEnum(@"MSG_TowerRushState_Response")]
      MSG_TowerRushState_Response = 921656,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerRushClearCD_Request", Value=917561)]
      [XmlEnum(@"MSG_TowerRushClearCD_Request")]
      MSG_TowerRushClearCD_Request = 917561,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerRushClearCD_Response", Value=921657)]
      [XmlEnum(@"MSG_TowerRushClearCD_Response")]
      MSG_TowerRushClearCD_Response = 921657,
            
      /// <summary>
      /// 917568 is 0xE0040 and 921664 is 0xE1040; 917562 through 917567 are unused.
      /// </summary>
      [XmlEnum(@"MSG_EnterTeleportMainCity_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EnterTeleportMainCity_Request", Value=917568)]
      MSG_EnterTeleportMainCity_Request = 917568,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EnterTeleportMainCity_Response", Value=921664)]
      [XmlEnum(@"MSG_EnterTeleportMainCity_Response")]
      MSG_EnterTeleportMainCity_Response = 921664,
            
      /// <summary>
      /// 917569 (0xE0041) pairs with 921665.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerRushCancel_Request", Value=917569)]
      [XmlEnum(@"MSG_TowerRushCancel_Request")]
      MSG_TowerRushCancel_Request = 917569,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerRushCancel_Response", Value=921665)]
      [XmlEnum(@"MSG_TowerRushCancel_Response")]
      MSG_TowerRushCancel_Response = 921665,
            
      /// <summary>
      /// 917570 (0xE0042) is a notice in the low range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TowerRushResult_Notice", Value=917570)]
      [XmlEnum(@"MSG_TowerRushResult_Notice")]
      MSG_TowerRushResult_Notice = 917570,
            
      /// <summary>
      /// 917584 is 0xE0050 and its response 921680 is 0xE1050.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_XiuXianInfo_Request", Value=917584)]
      [XmlEnum(@"MSG_XiuXianInfo_Request")]
      MSG_XiuXianInfo_Request = 917584,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_XiuXianInfo_Response", Value=921680)]
      [XmlEnum(@"MSG_XiuXianInfo_Response")]
      MSG_XiuXianInfo_Response = 921680,
            
      /// <summary>
      /// 917585 (0xE0051) pairs with 921681.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_XueWeiUp_Request", Value=917585)]
      [XmlEnum(@"MSG_XueWeiUp_Request")]
      MSG_XueWeiUp_Request = 917585,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_XueWeiUp_Response", Value=921681)]
      [XmlEnum(@"MSG_XueWeiUp_Response")]
      MSG_XueWeiUp_Response = 921681,
            
      /// <summary>
      /// 917586 (0xE0052) pairs with 921682.
      /// </summary>
      [XmlEnum(@"MSG_DuJie_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DuJie_Request", Value=917586)]
      MSG_DuJie_Request = 917586,
            
      [XmlEnum(@"MSG_DuJie_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DuJie_Response", Value=921682)]
      MSG_DuJie_Response = 921682,
            
      /// <summary>
      /// 917587 (0xE0053) pairs with 921683.
      /// </summary>
      [XmlEnum(@"MSG_XiuXianResetCD_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_XiuXianResetCD_Request", Value=917587)]
      MSG_XiuXianResetCD_Request = 917587,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_XiuXianResetCD_Response", Value=921683)]
      [XmlEnum(@"MSG_XiuXianResetCD_Response")]
      MSG_XiuXianResetCD_Response = 921683,
            
      /// <summary>
      /// 921633 is 0xE1021, a response with no member 4096 below it; 917537 does not appear.
      /// </summary>
      [XmlEnum(@"MSG_EventMatchPVP_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventMatchPVP_Response", Value=921633)]
      MSG_EventMatchPVP_Response = 921633,
            
      /// <summary>
      /// 917536 is 0xE0020, declared after higher numbers. Enum.GetValues still lists it before
      /// 917552, because that method sorts by value.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EventMonsterWave", Value=917536)]
      [XmlEnum(@"MSG_EventMonsterWave")]
      MSG_EventMonsterWave = 917536,
            
      /// <summary>
      /// 983089 is 0xF0031, that is 15 × 65536 + 49, and its response 987185 is 0xF1031.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ImmortalMembersInfo_Request", Value=983089)]
      [XmlEnum(@"MSG_ImmortalMembersInfo_Request")]
      MSG_ImmortalMembersInfo_Request = 983089,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ImmortalMembersInfo_Response", Value=987185)]
      [XmlEnum(@"MSG_ImmortalMembersInfo_Response")]
      MSG_ImmortalMembersInfo_Response = 987185,
            
      /// <summary>
      /// 991233 is 0xF2001, which has bit 13 (8192) set instead of bit 12. The six entries from
      /// 991233 through 991238 occupy 0xF2001–0xF2006.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ImStore_Giveout_Request", Value=991233)]
      [XmlEnum(@"MSG_ImStore_Giveout_Request")]
      MSG_ImStore_Giveout_Request = 991233,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ImStore_Giveout_Response", Value=991234)]
      [XmlEnum(@"MSG_ImStore_Giveout_Response")]
      MSG_ImStore_Giveout_Response = 991234,
            
      [XmlEnum(@"MSG_ImStore_Operate_Record")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ImStore_Operate_Record", Value=991235)]
      MSG_ImStore_Operate_Record = 991235,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ImStore_Item_List", Value=991236)]
      [XmlEnum(@"MSG_ImStore_Item_List")]
      MSG_ImStore_Item_List = 991236,
            
      [XmlEnum(@"MSG_ImStore_ItemInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ImStore_ItemInfo_Request", Value=991237)]
      MSG_ImStore_ItemInfo_Request = 991237,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ImStore_ItemInfo_Response", Value=991238)]
      [XmlEnum(@"MSG_ImStore_ItemInfo_Response")]
      MSG_ImStore_ItemInfo_Response = 991238,
            
      /// <summary>
      /// 987137 is 0xF1001, an inform-type name in the +4096 range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildId_Inform", Value=987137)]
      [XmlEnum(@"MSG_GuildId_Inform")]
      MSG_GuildId_Inform = 987137,
            
      /// <summary>
      /// 983041 is 0xF0001. Its response 1032193 is 983041 + 49152, so guild pairs are spaced by
      /// the value of MSG_CodeResponse_Mask, not by 4096.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildCreate_Request", Value=983041)]
      [XmlEnum(@"MSG_GuildCreate_Request")]
      MSG_GuildCreate_Request = 983041,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildSearch_Request", Value=983042)]
      [XmlEnum(@"MSG_GuildSearch_Request")]
      MSG_GuildSearch_Request = 983042,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildApplyJoin_Request", Value=983043)]
      [XmlEnum(@"MSG_GuildApplyJoin_Request")]
      MSG_GuildApplyJoin_Request = 983043,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildCancelApply_Request", Value=983044)]
      [XmlEnum(@"MSG_GuildCancelApply_Request")]
      MSG_GuildCancelApply_Request = 983044,
            
      /// <summary>
      /// 1032193 is 0xFC001. Its bits 14 and 15 are set, so 1032193 &amp; 49152 is 49152.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildCreate_Response", Value=1032193)]
      [XmlEnum(@"MSG_GuildCreate_Response")]
      MSG_GuildCreate_Response = 1032193,
            
      /// <summary>
      /// 1032194 (0xFC002) answers 983042 (0xF0002).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildSearch_Response", Value=1032194)]
      [XmlEnum(@"MSG_GuildSearch_Response")]
      MSG_GuildSearch_Response = 1032194,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildApplyJoin_Response", Value=1032195)]
      [XmlEnum(@"MSG_GuildApplyJoin_Response")]
      MSG_GuildApplyJoin_Response = 1032195,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildCancelApply_Response", Value=1032196)]
      [XmlEnum(@"MSG_GuildCancelApply_Response")]
      MSG_GuildCancelApply_Response = 1032196,
            
      /// <summary>
      /// 983046 is 0xF0006 and its response 1032198 is 0xFC006. 983045 is unused.
      /// </summary>
      [XmlEnum(@"MSG_GuildQuickJoin_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildQuickJoin_Request", Value=983046)]
      MSG_GuildQuickJoin_Request = 983046,
            
      [XmlEnum(@"MSG_GuildQuickJoin_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildQuickJoin_Response", Value=1032198)]
      MSG_GuildQuickJoin_Response = 1032198,
            
      /// <summary>
      /// 983047 (0xF0007) pairs with 1032199, and 1032200 (0xFC008) is a notice.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildInvite_Request", Value=983047)]
      [XmlEnum(@"MSG_GuildInvite_Request")]
      MSG_GuildInvite_Request = 983047,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildInvite_Response", Value=1032199)]
      [XmlEnum(@"MSG_GuildInvite_Response")]
      MSG_GuildInvite_Response = 1032199,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildInvite_Notice", Value=1032200)]
      [XmlEnum(@"MSG_GuildInvite_Notice")]
      MSG_GuildInvite_Notice = 1032200,
            
      /// <summary>
      /// 983050 (0xF000A) is also the value of MSG_GuildApplyConfirm_Request, so the two names
      /// denote one value. A switch with case labels for both does not compile, and ToString,
      /// Enum.GetName or a serializer may produce either name for 983050.
      /// </summary>
      [XmlEnum(@"MSG_Guild_InnerOpIdxStart")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Guild_InnerOpIdxStart", Value=983050)]
      MSG_Guild_InnerOpIdxStart = 983050,
            
      /// <summary>
      /// 983050 plus 49152 gives 1032202 (0xFC00A), its response just below.
      /// </summary>
      [XmlEnum(@"MSG_GuildApplyConfirm_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildApplyConfirm_Request", Value=983050)]
      MSG_GuildApplyConfirm_Request = 983050,
            
      [XmlEnum(@"MSG_GuildApplyConfirm_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildApplyConfirm_Response", Value=1032202)]
      MSG_GuildApplyConfirm_Response = 1032202,
            
      /// <summary>
      /// 983051 (0xF000B) pairs with 1032203 (0xFC00B).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildKickout_Request", Value=983051)]
      [XmlEnum(@"MSG_GuildKickout_Request")]
      MSG_GuildKickout_Request = 983051,
            
      [XmlEnum(@"MSG_GuildKickout_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildKickout_Response", Value=1032203)]
      MSG_GuildKickout_Response = 1032203,
            
      /// <summary>
      /// 983052 (0xF000C) pairs with 1032204.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildModify_Request", Value=983052)]
      [XmlEnum(@"MSG_GuildModify_Request")]
      MSG_GuildModify_Request = 983052,
            
      [XmlEnum(@"MSG_GuildModify_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildModify_Response", Value=1032204)]
      MSG_GuildModify_Response = 1032204,
            
      [XmlEnum(@"MSG_GuildMemberModify_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberModify_Request", Value=983053)]
      MSG_GuildMemberModify_Request = 983053,
            
      [XmlEnum(@"MSG_GuildMemberModify_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberModify_Response", Value=1032205)]
      MSG_GuildMemberModify_Response = 1032205,
            
      /// <summary>
      /// 983054 (0xF000E) pairs with 1032206.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildDetail_Request", Value=983054)]
      [XmlEnum(@"MSG_GuildDetail_Request")]
      MSG_GuildDetail_Request = 983054,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildDetail_Response", Value=1032206)]
      [XmlEnum(@"MSG_GuildDetail_Response")]
      MSG_GuildDetail_Response = 1032206,
            
      /// <summary>
      /// 983055 is 0xF000F. No member takes 1032207 (0xFC00F), so this request has no +49152
      /// partner.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildDailyLog_Request", Value=983055)]
      [XmlEnum(@"MSG_GuildDailyLog_Request")]
      MSG_GuildDailyLog_Request = 983055,
            
      /// <summary>
      /// 983056 is 0xF0010 and 1032208 is 0xFC010. The guild numbers count through A to F without
      /// gaps.
      /// </summary>
      [XmlEnum(@"MSG_GuildDonate_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildDonate_Request", Value=983056)]
      MSG_GuildDonate_Request = 983056,
            
      [XmlEnum(@"MSG_GuildDonate_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildDonate_Response", Value=1032208)]
      MSG_GuildDonate_Response = 1032208,
            
      /// <summary>
      /// 983057 (0xF0011) pairs with 1032209.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildLeaderChange_Request", Value=983057)]
      [XmlEnum(@"MSG_GuildLeaderChange_Request")]
      MSG_GuildLeaderChange_Request = 983057,
            
      [XmlEnum(@"MSG_GuildLeaderChange_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildLeaderChange_Response", Value=1032209)]
      MSG_GuildLeaderChange_Response = 1032209,
            
      [XmlEnum(@"MSG_GuildApplicants_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildApplicants_Request", Value=983058)]
      MSG_GuildApplicants_Request = 983058,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildApplicants_Response", Value=1032210)]
      [XmlEnum(@"MSG_GuildApplicants_Response")]
      MSG_GuildApplicants_Response = 1032210,
            
      /// <summary>
      /// 983059 (0xF0013) pairs with 1032211.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildRecruitAd_Request", Value=983059)]
      [XmlEnum(@"MSG_GuildRecruitAd_Request")]
      MSG_GuildRecruitAd_Request = 983059,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildRecruitAd_Response", Value=1032211)]
      [XmlEnum(@"MSG_GuildRecruitAd_Response")]
      MSG_GuildRecruitAd_Response = 1032211,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildQuit_Request", Value=983060)]
      [XmlEnum(@"MSG_GuildQuit_Request")]
      MSG_GuildQuit_Request = 983060,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildQuit_Response", Value=1032212)]
      [XmlEnum(@"MSG_GuildQuit_Response")]
      MSG_GuildQuit_Response = 1032212,
            
      /// <summary>
      /// 983061 (0xF0015) pairs with 1032213.
      /// </summary>
      [XmlEnum(@"MSG_GuildMemberPostChange_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberPostChange_Request", Value=983061)]
      MSG_GuildMemberPostChange_Request = 983061,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberPostChange_Response", Value=1032213)]
      [XmlEnum(@"MSG_GuildMemberPostChange_Response")]
      MSG_GuildMemberPostChange_Response = 1032213,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildLevelup_Request", Value=983062)]
      [XmlEnum(@"MSG_GuildLevelup_Request")]
      MSG_GuildLevelup_Request = 983062,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildLevelup_Response", Value=1032214)]
      [XmlEnum(@"MSG_GuildLevelup_Response")]
      MSG_GuildLevelup_Response = 1032214,
            
      /// <summary>
      /// 983063 (0xF0017) pairs with 1032215.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberList_Request", Value=983063)]
      [XmlEnum(@"MSG_GuildMemberList_Request")]
      MSG_GuildMemberList_Request = 983063,
            
      [XmlEnum(@"MSG_GuildMemberList_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberList_Response", Value=1032215)]
      MSG_GuildMemberList_Response = 1032215,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildPayoff_Request", Value=983064)]
      [XmlEnum(@"MSG_GuildPayoff_Request")]
      MSG_GuildPayoff_Request = 983064,
            
      [XmlEnum(@"MSG_GuildPayoff_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildPayoff_Response", Value=1032216)]
      MSG_GuildPayoff_Response = 1032216,
            
      /// <summary>
      /// 983065 (0xF0019) pairs with 1032217.
      /// </summary>
      [XmlEnum(@"MSG_GuildPayoffConfirm_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildPayoffConfirm_Request", Value=983065)]
      MSG_GuildPayoffConfirm_Request = 983065,
            
      [XmlEnum(@"MSG_GuildPayoffConfirm_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildPayoffConfirm_Response", Value=1032217)]
      MSG_GuildPayoffConfirm_Response = 1032217,
            
      [XmlEnum(@"MSG_GuildRecord_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildRecord_Request", Value=983066)]
      MSG_GuildRecord_Request = 983066,
            
      [XmlEnum(@"MSG_GuildRecord_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildRecord_Response", Value=1032218)]
      MSG_GuildRecord_Response = 1032218,
            
      /// <summary>
      /// 983067 (0xF001B) pairs with 1032219.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BuildingLvUp_Request", Value=983067)]
      [XmlEnum(@"MSG_BuildingLvUp_Request")]
      MSG_BuildingLvUp_Request = 983067,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BuildingLvUp_Response", Value=1032219)]
      [XmlEnum(@"MSG_BuildingLvUp_Response")]
      MSG_BuildingLvUp_Response = 1032219,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillStudy_Request", Value=983068)]
      [XmlEnum(@"MSG_SkillStudy_Request")]
      MSG_SkillStudy_Request = 983068,
            
      [XmlEnum(@"MSG_SkillStudy_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillStudy_Response", Value=1032220)]
      MSG_SkillStudy_Response = 1032220,
            
      /// <summary>
      /// 983069 (0xF001D) pairs with 1032221.
      /// </summary>
      [XmlEnum(@"MSG_SkillLearn_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillLearn_Request", Value=983069)]
      MSG_SkillLearn_Request = 983069,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillLearn_Response", Value=1032221)]
      [XmlEnum(@"MSG_SkillLearn_Response")]
      MSG_SkillLearn_Response = 1032221,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillCDTime_Request", Value=983070)]
      [XmlEnum(@"MSG_SkillCDTime_Request")]
      MSG_SkillCDTime_Request = 983070,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillCDTime_Response", Value=1032222)]
      [XmlEnum(@"MSG_SkillCDTime_Response")]
      MSG_SkillCDTime_Response = 1032222,
            
      /// <summary>
      /// 983071 (0xF001F) pairs with 1032223.
      /// </summary>
      [XmlEnum(@"MSG_GuildSkillInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildSkillInfo_Request", Value=983071)]
      MSG_GuildSkillInfo_Request = 983071,
            
      [XmlEnum(@"MSG_GuildSkillInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildSkillInfo_Response", Value=1032223)]
      MSG_GuildSkillInfo_Response = 1032223,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillStudyInfo_Request", Value=983072)]
      [XmlEnum(@"MSG_SkillStudyInfo_Request")]
      MSG_SkillStudyInfo_Request = 983072,
            
      [XmlEnum(@"MSG_SkillStudyInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillStudyInfo_Response", Value=1032224)]
      MSG_SkillStudyInfo_Response = 1032224,
            
      /// <summary>
      /// 983073 (0xF0021) pairs with 1032225.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildBless_Request", Value=983073)]
      [XmlEnum(@"MSG_GuildBless_Request")]
      MSG_GuildBless_Request = 983073,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildBless_Response", Value=1032225)]
      [XmlEnum(@"MSG_GuildBless_Response")]
      MSG_GuildBless_Response = 1032225,
            
      /// <summary>
      /// 983074 and 983075 (0xF0022, 0xF0023) are notices in the request range.
      /// </summary>
      [XmlEnum(@"MSG_EnterDrunkery_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EnterDrunkery_Notice", Value=983074)]
      MSG_EnterDrunkery_Notice = 983074,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_LeaveDrunkery_Notice", Value=983075)]
      [XmlEnum(@"MSG_LeaveDrunkery_Notice")]
      MSG_LeaveDrunkery_Notice = 983075,
            
      /// <summary>
      /// 983076 (0xF0024) pairs with 1032228 (0xFC024).
      /// </summary>
      [XmlEnum(@"MSG_Drink_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Drink_Request", Value=983076)]
      MSG_Drink_Request = 983076,
            
      [XmlEnum(@"MSG_Drink_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Drink_Response", Value=1032228)]
      MSG_Drink_Response = 1032228,
            
      [XmlEnum(@"MSG_OpenBanquet_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_OpenBanquet_Request", Value=983077)]
      MSG_OpenBanquet_Request = 983077,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_OpenBanquet_Response", Value=1032229)]
      [XmlEnum(@"MSG_OpenBanquet_Response")]
      MSG_OpenBanquet_Response = 1032229,
            
      /// <summary>
      /// 983078 (0xF0026) pairs with 1032230.
      /// </summary>
      [XmlEnum(@"MSG_MakeWine_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MakeWine_Request", Value=983078)]
      MSG_MakeWine_Request = 983078,
            
      [XmlEnum(@"MSG_MakeWine_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MakeWine_Response", Value=1032230)]
      MSG_MakeWine_Response = 1032230,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MakeWineResetCD_Request", Value=983079)]
      [XmlEnum(@"MSG_MakeWineResetCD_Request")]
      MSG_MakeWineResetCD_Request = 983079,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MakeWineResetCD_Response", Value=1032231)]
      [XmlEnum(@"MSG_MakeWineResetCD_Response")]
      MSG_MakeWineResetCD_Response = 1032231,
            
      /// <summary>
      /// 983080 (0xF0028) is a notice with a plain low number.
      /// </summary>
      [XmlEnum(@"MSG_BeKickouted_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BeKickouted_Notice", Value=983080)]
      MSG_BeKickouted_Notice = 983080,
            
      /// <summary>
      /// 983081 (0xF0029) pairs with 1032233 (0xFC029).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_OpenGuildBoss_Request", Value=983081)]
      [XmlEnum(@"MSG_OpenGuildBoss_Request")]
      MSG_OpenGuildBoss_Request = 983081,
            
      [XmlEnum(@"MSG_OpenGuildBoss_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_OpenGuildBoss_Response", Value=1032233)]
      MSG_OpenGuildBoss_Response = 1032233,
            
      /// <summary>
      /// 983088 is 0xF0030, so 983082 through 983087 are unused.
      /// </summary>
      [XmlEnum(@"MSG_OpenGuildBoss_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_OpenGuildBoss_Notice", Value=983088)]
      MSG_OpenGuildBoss_Notice = 983088,
            
      [XmlEnum(@"MSG_GuildBossEnd_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildBossEnd_Notice", Value=983089)]
      MSG_GuildBossEnd_Notice = 983089,
            
      /// <summary>
      /// 1032242 is 0xFC032, a notice in the +49152 range.
      /// </summary>
      [XmlEnum(@"MSG_GuildBossDamage_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildBossDamage_Notice", Value=1032242)]
      MSG_GuildBossDamage_Notice = 1032242,
            
      /// <summary>
      /// 983091 is 0xF0033.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_EnterGuildBoss_Report", Value=983091)]
      [XmlEnum(@"MSG_EnterGuildBoss_Report")]
      MSG_EnterGuildBoss_Report = 983091,
            
      /// <summary>
      /// 983092 (0xF0034) pairs with 1032244.
      /// </summary>
      [XmlEnum(@"MSG_ApplyRank_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ApplyRank_Request", Value=983092)]
      MSG_ApplyRank_Request = 983092,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ApplyRank_Response", Value=1032244)]
      [XmlEnum(@"MSG_ApplyRank_Response")]
      MSG_ApplyRank_Response = 1032244,
            
      /// <summary>
      /// 983093 (0xF0035) pairs with 1032245.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GetBattleLord_Request", Value=983093)]
      [XmlEnum(@"MSG_GetBattleLord_Request")]
      MSG_GetBattleLord_Request = 983093,
            
      [XmlEnum(@"MSG_GetBattleLord_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GetBattleLord_Response", Value=1032245)]
      MSG_GetBattleLord_Response = 1032245,
            
      /// <summary>
      /// 983094 (0xF0036) pairs with 1032246.
      /// </summary>
      [XmlEnum(@"MSG_JoinIMBattle_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_JoinIMBattle_Request", Value=983094)]
      MSG_JoinIMBattle_Request = 983094,
            
      [XmlEnum(@"MSG_JoinIMBattle_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_JoinIMBattle_Response", Value=1032246)]
      MSG_JoinIMBattle_Response = 1032246,
            
      /// <summary>
      /// 1032248 and 1032249 (0xFC038, 0xFC039) are notices.
      /// </summary>
      [XmlEnum(@"MSG_BattleDynamicInfo_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BattleDynamicInfo_Notice", Value=1032248)]
      MSG_BattleDynamicInfo_Notice = 1032248,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BattleReward_Notice", Value=1032249)]
      [XmlEnum(@"MSG_BattleReward_Notice")]
      MSG_BattleReward_Notice = 1032249,
            
      /// <summary>
      /// 1032256 is 0xFC040; 1032250 through 1032255 are unused. The camp notices run on to
      /// 0xFC044.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SetCampMember_Notice", Value=1032256)]
      [XmlEnum(@"MSG_SetCampMember_Notice")]
      MSG_SetCampMember_Notice = 1032256,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddCampMember_Notice", Value=1032257)]
      [XmlEnum(@"MSG_AddCampMember_Notice")]
      MSG_AddCampMember_Notice = 1032257,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DeleteCampMember_Notice", Value=1032258)]
      [XmlEnum(@"MSG_DeleteCampMember_Notice")]
      MSG_DeleteCampMember_Notice = 1032258,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ModifyCampMember_Notice", Value=1032259)]
      [XmlEnum(@"MSG_ModifyCampMember_Notice")]
      MSG_ModifyCampMember_Notice = 1032259,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MemberKillInfo_Notice", Value=1032260)]
      [XmlEnum(@"MSG_MemberKillInfo_Notice")]
      MSG_MemberKillInfo_Notice = 1032260,
            
      /// <summary>
      /// 983109 is 0xF0045.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SignGuildBattle_Request", Value=983109)]
      [XmlEnum(@"MSG_SignGuildBattle_Request")]
      MSG_SignGuildBattle_Request = 983109,
            
      [XmlEnum(@"MSG_SignGuildBattle_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SignGuildBattle_Response", Value=1032262)]
      MSG_SignGuildBattle_Response = 1032262,
            
      /// <summary>
      /// 983111 (0xF0047) pairs with 1032263.
      /// </summary>
      [XmlEnum(@"MSG_GuildBossStatus_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildBossStatus_Request", Value=983111)]
      MSG_GuildBossStatus_Request = 983111,
            
      [XmlEnum(@"MSG_GuildBossStatus_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildBossStatus_Response", Value=1032263)]
      MSG_GuildBossStatus_Response = 1032263,
            
      /// <summary>
      /// 1032264 (0xFC048) is a notice.
      /// </summary>
      [XmlEnum(@"MSG_ApplyJoinConfirm_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ApplyJoinConfirm_Notice", Value=1032264)]
      MSG_ApplyJoinConfirm_Notice = 1032264,
            
      /// <summary>
      /// 983113 (0xF0049) pairs with 1032265.
      /// </summary>
      [XmlEnum(@"MSG_GuildMemberKill_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberKill_Request", Value=983113)]
      MSG_GuildMemberKill_Request = 983113,
            
      [XmlEnum(@"MSG_GuildMemberKill_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberKill_Response", Value=1032265)]
      MSG_GuildMemberKill_Response = 1032265,
            
      /// <summary>
      /// 983114 (0xF004A) pairs with 1032266.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberHelpTelport_Request", Value=983114)]
      [XmlEnum(@"MSG_GuildMemberHelpTelport_Request")]
      MSG_GuildMemberHelpTelport_Request = 983114,
            
      [XmlEnum(@"MSG_GuildMemberHelpTelport_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMemberHelpTelport_Response", Value=1032266)]
      MSG_GuildMemberHelpTelport_Response = 1032266,
            
      /// <summary>
      /// 983115 (0xF004B) pairs with 1032267.
      /// </summary>
      [XmlEnum(@"MSG_GuildDismiss_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildDismiss_Request", Value=983115)]
      MSG_GuildDismiss_Request = 983115,
            
      [XmlEnum(@"MSG_GuildDismiss_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildDismiss_Response", Value=1032267)]
      MSG_GuildDismiss_Response = 1032267,
            
      /// <summary>
      /// 983116 (0xF004C) pairs with 1032268.
      /// </summary>
      [XmlEnum(@"MSG_GuildCancelDismiss_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildCancelDismiss_Request", Value=983116)]
      MSG_GuildCancelDismiss_Request = 983116,
            
      [XmlEnum(@"MSG_GuildCancelDismiss_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildCancelDismiss_Response", Value=1032268)]
      MSG_GuildCancelDismiss_Response = 1032268,
            
      /// <summary>
      /// 983117 (0xF004D) is the highest guild request-range number.
      /// </summary>
      [XmlEnum(@"MSG_GuildDismiss_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildDismiss_Notice", Value=983117)]
      MSG_GuildDismiss_Notice = 983117,
            
      /// <summary>
      /// 1114113 is 0x110001, that is 17 × 65536 + 1. Responses here use both +1 and +4096.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DynamicNotice_Response", Value=1114113)]
      [XmlEnum(@"MSG_DynamicNotice_Response")]
      MSG_DynamicNotice_Response = 1114113,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NPCInfo_Response", Value=1114114)]
      [XmlEnum(@"MSG_NPCInfo_Response")]
      MSG_NPCInfo_Response = 1114114,
            
      /// <summary>
      /// 1114115 (0x110003) and its response 1114116 are one apart.
      /// </summary>
      [XmlEnum(@"MSG_Chat_Require")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Chat_Require", Value=1114115)]
      MSG_Chat_Require = 1114115,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Chat_Response", Value=1114116)]
      [XmlEnum(@"MSG_Chat_Response")]
      MSG_Chat_Response = 1114116,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Chat_Private_Require", Value=1114117)]
      [XmlEnum(@"MSG_Chat_Private_Require")]
      MSG_Chat_Private_Require = 1114117,
            
      /// <summary>
      /// 1114118 is 0x110006 and 1118214 is 0x111006, 4096 higher.
      /// </summary>
      [XmlEnum(@"MSG_Charge_Config_Require")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Charge_Config_Require", Value=1114118)]
      MSG_Charge_Config_Require = 1114118,
            
      [XmlEnum(@"MSG_Charge_Config_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Charge_Config_Response", Value=1118214)]
      MSG_Charge_Config_Response = 1118214,
            
      /// <summary>
      /// 1114119 (0x110007) is a notice.
      /// </summary>
      [XmlEnum(@"MSG_UpdateCharMoney_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_UpdateCharMoney_Notice", Value=1114119)]
      MSG_UpdateCharMoney_Notice = 1114119,
            
      /// <summary>
      /// 1114120 (0x110008) pairs with 1118216 (0x111008).
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PathFind_Request", Value=1114120)]
      [XmlEnum(@"MSG_PathFind_Request")]
      MSG_PathFind_Request = 1114120,
            
      [XmlEnum(@"MSG_PathFind_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PathFind_Response", Value=1118216)]
      MSG_PathFind_Response = 1118216,
            
      /// <summary>
      /// 1114121 (0x110009) pairs with 1118217.
      /// </summary>
      [XmlEnum(@"MSG_NpcTeleport_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NpcTeleport_Request", Value=1114121)]
      MSG_NpcTeleport_Request = 1114121,
            
      [XmlEnum(@"MSG_NpcTeleport_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NpcTeleport_Response", Value=1118217)]
      MSG_NpcTeleport_Response = 1118217,
            
      /// <summary>
      /// 1114122 is 0x11000A. The four responses 1114123 to 1114126 follow it directly, at offsets
      /// +1 to +4.
      /// </summary>
      [XmlEnum(@"MSG_RankInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RankInfo_Request", Value=1114122)]
      MSG_RankInfo_Request = 1114122,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharRank_Response", Value=1114123)]
      [XmlEnum(@"MSG_CharRank_Response")]
      MSG_CharRank_Response = 1114123,
            
      [XmlEnum(@"MSG_GuildRank_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildRank_Response", Value=1114124)]
      MSG_GuildRank_Response = 1114124,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharMineRank_Response", Value=1114125)]
      [XmlEnum(@"MSG_CharMineRank_Response")]
      MSG_CharMineRank_Response = 1114125,
            
      [XmlEnum(@"MSG_GuildMineRank_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_GuildMineRank_Response", Value=1114126)]
      MSG_GuildMineRank_Response = 1114126,
            
      /// <summary>
      /// 1114128 is 0x110010, so 1114127 is unused.
      /// </summary>
      [XmlEnum(@"MSG_JusticeInfo_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_JusticeInfo_Notice", Value=1114128)]
      MSG_JusticeInfo_Notice = 1114128,
            
      /// <summary>
      /// 1114129 (0x110011) pairs with 1118225, and 1118226 is an update notice just above that.
      /// </summary>
      [XmlEnum(@"MSG_WorldLevelInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_WorldLevelInfo_Request", Value=1114129)]
      MSG_WorldLevelInfo_Request = 1114129,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_WorldLevelInfo_Response", Value=1118225)]
      [XmlEnum(@"MSG_WorldLevelInfo_Response")]
      MSG_WorldLevelInfo_Response = 1118225,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_WorldLevelUpdate_Notice", Value=1118226)]
      [XmlEnum(@"MSG_WorldLevelUpdate_Notice")]
      MSG_WorldLevelUpdate_Notice = 1118226,
            
      /// <summary>
      /// 1114131 (0x110013) is a report.
      /// </summary>
      [XmlEnum(@"MSG_ClientLoadRoleOK_Report")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ClientLoadRoleOK_Report", Value=1114131)]
      MSG_ClientLoadRoleOK_Report = 1114131,
            
      /// <summary>
      /// 1114132 (0x110014) pairs with 1118228.
      /// </summary>
      [XmlEnum(@"MSG_ItemTeleport_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemTeleport_Request", Value=1114132)]
      MSG_ItemTeleport_Request = 1114132,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ItemTeleport_Response", Value=1118228)]
      [XmlEnum(@"MSG_ItemTeleport_Response")]
      MSG_ItemTeleport_Response = 1118228,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SomeCharInfo_Notice", Value=1114133)]
      [XmlEnum(@"MSG_SomeCharInfo_Notice")]
      MSG_SomeCharInfo_Notice = 1114133,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ClientInBlock_Report", Value=1114134)]
      [XmlEnum(@"MSG_ClientInBlock_Report")]
      MSG_ClientInBlock_Report = 1114134,
            
      [XmlEnum(@"MSG_ClientDoSomething_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ClientDoSomething_Notice", Value=1114135)]
      MSG_ClientDoSomething_Notice = 1114135,
            
      /// <summary>
      /// 1114136 is 0x110018.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DoCmd_Request", Value=1114136)]
      [XmlEnum(@"MSG_DoCmd_Request")]
      MSG_DoCmd_Request = 1114136,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DeleteAllRole_Request", Value=1114133)]
      [XmlEnum(@"MSG_DeleteAllRole_Request")]
      MSG_DeleteAllRole_Request = 1114133,
            
      [XmlEnum(@"MSG_DeleteAllRole_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DeleteAllRole_Response", Value=1114134)]
      MSG_DeleteAllRole_Response = 1114134,
            
      /// <summary>
      /// 1179649 is 0x120001, that is 18 × 65536 + 1. The fashion pairs are one apart, up to
      /// 1179654.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FashionTrans_Request", Value=1179649)]
      [XmlEnum(@"MSG_FashionTrans_Request")]
      MSG_FashionTrans_Request = 1179649,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FashionTrans_Response", Value=1179650)]
      [XmlEnum(@"MSG_FashionTrans_Response")]
      MSG_FashionTrans_Response = 1179650,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FashionAdvance_Request", Value=1179651)]
      [XmlEnum(@"MSG_FashionAdvance_Request")]
      MSG_FashionAdvance_Request = 1179651,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FashionAdvance_Response", Value=1179652)]
      [XmlEnum(@"MSG_FashionAdvance_Response")]
      MSG_FashionAdvance_Response = 1179652,
            
      /// <summary>
      /// 1179653 (0x120005) and 1179654 (0x120006) close the block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FashionAdvanceCost_Request", Value=1179653)]
      [XmlEnum(@"MSG_FashionAdvanceCost_Request")]
      MSG_FashionAdvanceCost_Request = 1179653,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FashionAdvanceCost_Response", Value=1179654)]
      [XmlEnum(@"MSG_FashionAdvanceCost_Response")]
      MSG_FashionAdvanceCost_Response = 1179654,
            
      /// <summary>
      /// 1245185 is 0x130001, that is 19 × 65536 + 1.
      /// </summary>
      [XmlEnum(@"MSG_SPImBattle_Impulse")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBattle_Impulse", Value=1245185)]
      MSG_SPImBattle_Impulse = 1245185,
            
      /// <summary>
      /// 1245186 (0x130002) pairs with 1249282 (0x131002), 4096 higher.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_SignInfo_Request", Value=1245186)]
      [XmlEnum(@"MSG_SPImBat_SignInfo_Request")]
      MSG_SPImBat_SignInfo_Request = 1245186,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_SignInfo_Response", Value=1249282)]
      [XmlEnum(@"MSG_SPImBat_SignInfo_Response")]
      MSG_SPImBat_SignInfo_Response = 1249282,
            
      /// <summary>
      /// 1245187 (0x130003) pairs with 1249283.
      /// </summary>
      [XmlEnum(@"MSG_SPImBat_Sign_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Sign_Request", Value=1245187)]
      MSG_SPImBat_Sign_Request = 1245187,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Sign_Response", Value=1249283)]
      [XmlEnum(@"MSG_SPImBat_Sign_Response")]
      MSG_SPImBat_Sign_Response = 1249283,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Round_Impulse", Value=1245188)]
      [XmlEnum(@"MSG_SPImBat_Round_Impulse")]
      MSG_SPImBat_Round_Impulse = 1245188,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Round_Request", Value=1249284)]
      [XmlEnum(@"MSG_SPImBat_Round_Request")]
      MSG_SPImBat_Round_Request = 1249284,
            
      /// <summary>
      /// 1245189 (0x130005) pairs with 1249285.
      /// </summary>
      [XmlEnum(@"MSG_SPImBat_Join_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Join_Request", Value=1245189)]
      MSG_SPImBat_Join_Request = 1245189,
            
      [XmlEnum(@"MSG_SPImBat_Join_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Join_Response", Value=1249285)]
      MSG_SPImBat_Join_Response = 1249285,
            
      /// <summary>
      /// 1245190 and 1245191 (0x130006, 0x130007) are names ending in _Imp, taking plain low
      /// numbers.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Battle_Score_Imp", Value=1245190)]
      [XmlEnum(@"MSG_SPImBat_Battle_Score_Imp")]
      MSG_SPImBat_Battle_Score_Imp = 1245190,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Battle_End_Imp", Value=1245191)]
      [XmlEnum(@"MSG_SPImBat_Battle_End_Imp")]
      MSG_SPImBat_Battle_End_Imp = 1245191,
            
      /// <summary>
      /// 1245192 (0x130008) is a sync entry.
      /// </summary>
      [XmlEnum(@"MSG_SPImBat_Member_Info_Sync")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Member_Info_Sync", Value=1245192)]
      MSG_SPImBat_Member_Info_Sync = 1245192,
            
      /// <summary>
      /// 1245193 (0x130009) and 1245194 are one apart, as are the bet pairs up to 1245199.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_RankInfo_Request", Value=1245193)]
      [XmlEnum(@"MSG_SPImBat_RankInfo_Request")]
      MSG_SPImBat_RankInfo_Request = 1245193,
            
      [XmlEnum(@"MSG_SPImBat_RankInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_RankInfo_Response", Value=1245194)]
      MSG_SPImBat_RankInfo_Response = 1245194,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_EndInfo_Notice", Value=1245195)]
      [XmlEnum(@"MSG_SPImBat_EndInfo_Notice")]
      MSG_SPImBat_EndInfo_Notice = 1245195,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_BetInfo_Request", Value=1245196)]
      [XmlEnum(@"MSG_SPImBat_BetInfo_Request")]
      MSG_SPImBat_BetInfo_Request = 1245196,
            
      [XmlEnum(@"MSG_SPImBat_BetInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_BetInfo_Response", Value=1245197)]
      MSG_SPImBat_BetInfo_Response = 1245197,
            
      [XmlEnum(@"MSG_SPImBat_Betting_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Betting_Request", Value=1245198)]
      MSG_SPImBat_Betting_Request = 1245198,
            
      /// <summary>
      /// 1245199 is 0x13000F, the highest number in this block.
      /// </summary>
      [XmlEnum(@"MSG_SPImBat_Betting_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SPImBat_Betting_Response", Value=1245199)]
      MSG_SPImBat_Betting_Response = 1245199,
            
      /// <summary>
      /// 1310721 is 0x140001, that is 20 × 65536 + 1, and its response 1314817 is 0x141001.
      /// </summary>
      [XmlEnum(@"MSG_RedPacketShake_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RedPacketShake_Request", Value=1310721)]
      MSG_RedPacketShake_Request = 1310721,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RedPacketShake_Response", Value=1314817)]
      [XmlEnum(@"MSG_RedPacketShake_Response")]
      MSG_RedPacketShake_Response = 1314817,
            
      [XmlEnum(@"MSG_RedPacketInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RedPacketInfo_Request", Value=1310722)]
      MSG_RedPacketInfo_Request = 1310722,
            
      [XmlEnum(@"MSG_RedPacketInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RedPacketInfo_Response", Value=1314818)]
      MSG_RedPacketInfo_Response = 1314818,
            
      /// <summary>
      /// 1310723 (0x140003) pairs with 1314819.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RedPacketWeixinExchange_Request", Value=1310723)]
      [XmlEnum(@"MSG_RedPacketWeixinExchange_Request")]
      MSG_RedPacketWeixinExchange_Request = 1310723,
            
      [XmlEnum(@"MSG_RedPacketWeixinExchange_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RedPacketWeixinExchange_Response", Value=1314819)]
      MSG_RedPacketWeixinExchange_Response = 1314819,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RedPacketExchangeInfo_Request", Value=1310724)]
      [XmlEnum(@"MSG_RedPacketExchangeInfo_Request")]
      MSG_RedPacketExchangeInfo_Request = 1310724,
            
      [XmlEnum(@"MSG_RedPacketExchangeInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RedPacketExchangeInfo_Response", Value=1314820)]
      MSG_RedPacketExchangeInfo_Response = 1314820,
            
      /// <summary>
      /// 1310725 (0x140005) is a notice.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RedPacketMenpiaoInfo_Notice", Value=1310725)]
      [XmlEnum(@"MSG_RedPacketMenpiaoInfo_Notice")]
      MSG_RedPacketMenpiaoInfo_Notice = 1310725,
            
      /// <summary>
      /// 1376257 is 0x150001, that is 21 × 65536 + 1, and 1380353 is 0x151001.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountInfo_Request", Value=1376257)]
      [XmlEnum(@"MSG_MountInfo_Request")]
      MSG_MountInfo_Request = 1376257,
            
      [XmlEnum(@"MSG_MountInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountInfo_Response", Value=1380353)]
      MSG_MountInfo_Response = 1380353,
            
      [XmlEnum(@"MSG_MountLevelUp_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountLevelUp_Request", Value=1376258)]
      MSG_MountLevelUp_Request = 1376258,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountLevelUp_Response", Value=1380354)]
      [XmlEnum(@"MSG_MountLevelUp_Response")]
      MSG_MountLevelUp_Response = 1380354,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountClassUp_Request", Value=1376259)]
      [XmlEnum(@"MSG_MountClassUp_Request")]
      MSG_MountClassUp_Request = 1376259,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountClassUp_Response", Value=1380355)]
      [XmlEnum(@"MSG_MountClassUp_Response")]
      MSG_MountClassUp_Response = 1380355,
            
      /// <summary>
      /// 1376260 (0x150004) pairs with 1380356.
      /// </summary>
      [XmlEnum(@"MSG_RuneLevelUp_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneLevelUp_Request", Value=1376260)]
      MSG_RuneLevelUp_Request = 1376260,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneLevelUp_Response", Value=1380356)]
      [XmlEnum(@"MSG_RuneLevelUp_Response")]
      MSG_RuneLevelUp_Response = 1380356,
            
      /// <summary>
      /// 1376263 is 0x150007, so 1376261 and 1376262 are unused.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountRideOrRest_Request", Value=1376263)]
      [XmlEnum(@"MSG_MountRideOrRest_Request")]
      MSG_MountRideOrRest_Request = 1376263,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountRideOrRest_Response", Value=1380359)]
      [XmlEnum(@"MSG_MountRideOrRest_Response")]
      MSG_MountRideOrRest_Response = 1380359,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountChangeShow_Request", Value=1376264)]
      [XmlEnum(@"MSG_MountChangeShow_Request")]
      MSG_MountChangeShow_Request = 1376264,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountChangeShow_Response", Value=1380360)]
      [XmlEnum(@"MSG_MountChangeShow_Response")]
      MSG_MountChangeShow_Response = 1380360,
            
      /// <summary>
      /// 1376265 (0x150009) pairs with 1380361.
      /// </summary>
      [XmlEnum(@"MSG_MountBuyFashion_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountBuyFashion_Request", Value=1376265)]
      MSG_MountBuyFashion_Request = 1376265,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountBuyFashion_Response", Value=1380361)]
      [XmlEnum(@"MSG_MountBuyFashion_Response")]
      MSG_MountBuyFashion_Response = 1380361,
            
      /// <summary>
      /// 1380368 is 0x151010.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FashionChange_Notice", Value=1380368)]
      [XmlEnum(@"MSG_FashionChange_Notice")]
      MSG_FashionChange_Notice = 1380368,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneClassUp_Request", Value=1380369)]
      [XmlEnum(@"MSG_RuneClassUp_Request")]
      MSG_RuneClassUp_Request = 1380369,
            
      [XmlEnum(@"MSG_RuneClassUp_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneClassUp_Response", Value=1380370)]
      MSG_RuneClassUp_Response = 1380370,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneEnchant_Request", Value=1380371)]
      [XmlEnum(@"MSG_RuneEnchant_Request")]
      MSG_RuneEnchant_Request = 1380371,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneEnchant_Response", Value=1380372)]
      [XmlEnum(@"MSG_RuneEnchant_Response")]
      MSG_RuneEnchant_Response = 1380372,
            
      [XmlEnum(@"MSG_MountFashionExchange_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountFashionExchange_Request", Value=1380373)]
      MSG_MountFashionExchange_Request = 1380373,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountFashionExchange_Response", Value=1380374)]
      [XmlEnum(@"MSG_MountFashionExchange_Response")]
      MSG_MountFashionExchange_Response = 1380374,
            
      [XmlEnum(@"MSG_RuneEnchantSave_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneEnchantSave_Request", Value=1380375)]
      MSG_RuneEnchantSave_Request = 1380375,
            
      [XmlEnum(@"MSG_RuneEnchantSave_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneEnchantSave_Response", Value=1380376)]
      MSG_RuneEnchantSave_Response = 1380376,
            
      /// <summary>
      /// 1376281 is 0x150019 and 1380377 is 0x151019.
      /// </summary>
      [XmlEnum(@"MSG_MountFly_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountFly_Request", Value=1376281)]
      MSG_MountFly_Request = 1376281,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MountFly_Response", Value=1380377)]
      [XmlEnum(@"MSG_MountFly_Response")]
      MSG_MountFly_Response = 1380377,
            
      /// <summary>
      /// 1376288 is 0x150020 and 1380384 is 0x151020.
      /// </summary>
      [XmlEnum(@"MSG_RuneLottery_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneLottery_Request", Value=1376288)]
      MSG_RuneLottery_Request = 1376288,
            
      [XmlEnum(@"MSG_RuneLottery_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneLottery_Response", Value=1380384)]
      MSG_RuneLottery_Response = 1380384,
            
      [XmlEnum(@"MSG_RuneOneKeyLvUpRequest")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneOneKeyLvUpRequest", Value=1376289)]
      MSG_RuneOneKeyLvUpRequest = 1376289,
            
      [XmlEnum(@"MSG_RuneOneKeyLvupResponse")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneOneKeyLvupResponse", Value=1380385)]
      MSG_RuneOneKeyLvupResponse = 1380385,
            
      /// <summary>
      /// 1376290 (0x150022) pairs with 1380386.
      /// </summary>
      [XmlEnum(@"MSG_RuneMountRequest")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneMountRequest", Value=1376290)]
      MSG_RuneMountRequest = 1376290,
            
      [XmlEnum(@"MSG_RuneMountResponse")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneMountResponse", Value=1380386)]
      MSG_RuneMountResponse = 1380386,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneUnMountRequest", Value=1376291)]
      [XmlEnum(@"MSG_RuneUnMountRequest")]
      MSG_RuneUnMountRequest = 1376291,
            
      [XmlEnum(@"MSG_RuneUnMountResponse")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneUnMountResponse", Value=1380387)]
      MSG_RuneUnMountResponse = 1380387,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneOpenSlotRequest", Value=1376292)]
      [XmlEnum(@"MSG_RuneOpenSlotRequest")]
      MSG_RuneOpenSlotRequest = 1376292,
            
      [XmlEnum(@"MSG_RuneOpenSlotResponse")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneOpenSlotResponse", Value=1380388)]
      MSG_RuneOpenSlotResponse = 1380388,
            
      /// <summary>
      /// 1376293 (0x150025) is a notice.
      /// </summary>
      [XmlEnum(@"MSG_RuneLotteryCfgNotice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneLotteryCfgNotice", Value=1376293)]
      MSG_RuneLotteryCfgNotice = 1376293,
            
      /// <summary>
      /// 1376294 (0x150026) pairs with 1380390, the highest number in the block.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneLvUpQueryRequest", Value=1376294)]
      [XmlEnum(@"MSG_RuneLvUpQueryRequest")]
      MSG_RuneLvUpQueryRequest = 1376294,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RuneLvUpQueryResponse", Value=1380390)]
      [XmlEnum(@"MSG_RuneLvUpQueryResponse")]
      MSG_RuneLvUpQueryResponse = 1380390,
            
      /// <summary>
      /// 1445889 is 0x161001, that is 22 × 65536 + 4097. 1441793 (0x160001) is not a member.
      /// </summary>
      [XmlEnum(@"MSG_UIOpenInfo_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_UIOpenInfo_Notice", Value=1445889)]
      MSG_UIOpenInfo_Notice = 1445889,
            
      /// <summary>
      /// 1441794 and 1441795 (0x160002, 0x160003) are reports in the low range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_UIStory_Report", Value=1441794)]
      [XmlEnum(@"MSG_UIStory_Report")]
      MSG_UIStory_Report = 1441794,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_UIGuide_Report", Value=1441795)]
      [XmlEnum(@"MSG_UIGuide_Report")]
      MSG_UIGuide_Report = 1441795,
            
      /// <summary>
      /// 1441796 (0x160004) is a notice.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_UIHide_Notice", Value=1441796)]
      [XmlEnum(@"MSG_UIHide_Notice")]
      MSG_UIHide_Notice = 1441796,
            
      /// <summary>
      /// 1507329 is 0x170001, that is 23 × 65536 + 1, and 1511425 is 0x171001.
      /// </summary>
      [XmlEnum(@"MSG_UseSkill_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_UseSkill_Request", Value=1507329)]
      MSG_UseSkill_Request = 1507329,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_UseSkill_Response", Value=1511425)]
      [XmlEnum(@"MSG_UseSkill_Response")]
      MSG_UseSkill_Response = 1511425,
            
      /// <summary>
      /// 1511426 and 1511427 (0x171002, 0x171003) are notices in the +4096 range.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FightReport_Notice", Value=1511426)]
      [XmlEnum(@"MSG_FightReport_Notice")]
      MSG_FightReport_Notice = 1511426,
            
      [XmlEnum(@"MSG_SkillCD_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SkillCD_Notice", Value=1511427)]
      MSG_SkillCD_Notice = 1511427,
            
      /// <summary>
      /// 1507332 (0x170004) pairs with 1511428.
      /// </summary>
      [XmlEnum(@"MSG_PetUseSkill_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetUseSkill_Request", Value=1507332)]
      MSG_PetUseSkill_Request = 1507332,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetUseSkill_Response", Value=1511428)]
      [XmlEnum(@"MSG_PetUseSkill_Response")]
      MSG_PetUseSkill_Response = 1511428,
            
      [XmlEnum(@"MSG_MagicWeaponUseSkill_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponUseSkill_Request", Value=1507333)]
      MSG_MagicWeaponUseSkill_Request = 1507333,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MagicWeaponUseSkill_Response", Value=1511429)]
      [XmlEnum(@"MSG_MagicWeaponUseSkill_Response")]
      MSG_MagicWeaponUseSkill_Response = 1511429,
            
      /// <summary>
      /// 1507334 (0x170006) pairs with 1511430.
      /// </summary>
      [XmlEnum(@"MSG_CLIENT_AUTOBATTLE_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CLIENT_AUTOBATTLE_Request", Value=1507334)]
      MSG_CLIENT_AUTOBATTLE_Request = 1507334,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CLIENT_AUTOBATTLE_Response", Value=1511430)]
      [XmlEnum(@"MSG_CLIENT_AUTOBATTLE_Response")]
      MSG_CLIENT_AUTOBATTLE_Response = 1511430,
            
      /// <summary>
      /// 1507335 (0x170007) pairs with 1511431.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CancelSpecialBattleStatus_Request", Value=1507335)]
      [XmlEnum(@"MSG_CancelSpecialBattleStatus_Request")]
      MSG_CancelSpecialBattleStatus_Request = 1507335,
            
      [XmlEnum(@"MSG_CancelSpecialBattleStatus_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CancelSpecialBattleStatus_Response", Value=1511431)]
      MSG_CancelSpecialBattleStatus_Response = 1511431,
            
      /// <summary>
      /// 1572865 is 0x180001, that is 24 × 65536 + 1, and 1576961 is 0x181001.
      /// </summary>
      [XmlEnum(@"MSG_ArenaMatch_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaMatch_Request", Value=1572865)]
      MSG_ArenaMatch_Request = 1572865,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaMatch_Response", Value=1576961)]
      [XmlEnum(@"MSG_ArenaMatch_Response")]
      MSG_ArenaMatch_Response = 1576961,
            
      /// <summary>
      /// 1572866 (0x180002) is a notice.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaMatchResult_Notice", Value=1572866)]
      [XmlEnum(@"MSG_ArenaMatchResult_Notice")]
      MSG_ArenaMatchResult_Notice = 1572866,
            
      /// <summary>
      /// 1572867 (0x180003) pairs with 1576963.
      /// </summary>
      [XmlEnum(@"MSG_ArenaMatchCancel_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaMatchCancel_Request", Value=1572867)]
      MSG_ArenaMatchCancel_Request = 1572867,
            
      [XmlEnum(@"MSG_ArenaMatchCancel_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaMatchCancel_Response", Value=1576963)]
      MSG_ArenaMatchCancel_Response = 1576963,
            
      /// <summary>
      /// 1572868 (0x180004) pairs with 1576964.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaOkIn_Request", Value=1572868)]
      [XmlEnum(@"MSG_ArenaOkIn_Request")]
      MSG_ArenaOkIn_Request = 1572868,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaOkIn_Response", Value=1576964)]
      [XmlEnum(@"MSG_ArenaOkIn_Response")]
      MSG_ArenaOkIn_Response = 1576964,
            
      [XmlEnum(@"MSG_ArenaCancelIn_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaCancelIn_Request", Value=1572869)]
      MSG_ArenaCancelIn_Request = 1572869,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaCancelIn_Response", Value=1576965)]
      [XmlEnum(@"MSG_ArenaCancelIn_Response")]
      MSG_ArenaCancelIn_Response = 1576965,
            
      /// <summary>
      /// 1572870 and 1572871 (0x180006, 0x180007) are notices.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SinglePvPCountDown_Notice", Value=1572870)]
      [XmlEnum(@"MSG_SinglePvPCountDown_Notice")]
      MSG_SinglePvPCountDown_Notice = 1572870,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SinglePvPWaitingState_Notice", Value=1572871)]
      [XmlEnum(@"MSG_SinglePvPWaitingState_Notice")]
      MSG_SinglePvPWaitingState_Notice = 1572871,
            
      /// <summary>
      /// 1572872 (0x180008) is a notice.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaSettleUp_Notice", Value=1572872)]
      [XmlEnum(@"MSG_ArenaSettleUp_Notice")]
      MSG_ArenaSettleUp_Notice = 1572872,
            
      /// <summary>
      /// 1572873 (0x180009) pairs with 1576969.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaGetPvPKills_Request", Value=1572873)]
      [XmlEnum(@"MSG_ArenaGetPvPKills_Request")]
      MSG_ArenaGetPvPKills_Request = 1572873,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ArenaGetPvPKills_Response", Value=1576969)]
      [XmlEnum(@"MSG_ArenaGetPvPKills_Response")]
      MSG_ArenaGetPvPKills_Response = 1576969,
            
      /// <summary>
      /// 1572874 (0x18000A) is a notice.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SinglePvPEnter_Notice", Value=1572874)]
      [XmlEnum(@"MSG_SinglePvPEnter_Notice")]
      MSG_SinglePvPEnter_Notice = 1572874,
            
      /// <summary>
      /// 1572875 is 0x18000B.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerPKRequest_Request", Value=1572875)]
      [XmlEnum(@"MSG_PlayerPKRequest_Request")]
      MSG_PlayerPKRequest_Request = 1572875,
            
      /// <summary>
      /// 1622027 is 0x18C00B, which is 1572875 + 49152, the same spacing the guild pairs use.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerPKRequest_Response", Value=1622027)]
      [XmlEnum(@"MSG_PlayerPKRequest_Response")]
      MSG_PlayerPKRequest_Response = 1622027,
            
      /// <summary>
      /// 1622028 is 0x18C00C. 1572876 is not a member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerPKRequest_Notice", Value=1622028)]
      [XmlEnum(@"MSG_PlayerPKRequest_Notice")]
      MSG_PlayerPKRequest_Notice = 1622028,
            
      /// <summary>
      /// 1572877 (0x18000D) is a report in the low range.
      /// </summary>
      [XmlEnum(@"MSG_PlayerPKResponse_Report")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerPKResponse_Report", Value=1572877)]
      MSG_PlayerPKResponse_Report = 1572877,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerPKReject_Notice", Value=1622029)]
      [XmlEnum(@"MSG_PlayerPKReject_Notice")]
      MSG_PlayerPKReject_Notice = 1622029,
            
      /// <summary>
      /// 1572878 (0x18000E) is a report.
      /// </summary>
      [XmlEnum(@"MSG_PlayerPKCancel_Report")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerPKCancel_Report", Value=1572878)]
      MSG_PlayerPKCancel_Report = 1572878,
            
      /// <summary>
      /// 1622030 is 0x18C00E.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PlayerPKResult_Notice", Value=1622030)]
      [XmlEnum(@"MSG_PlayerPKResult_Notice")]
      MSG_PlayerPKResult_Notice = 1622030,
            
      /// <summary>
      /// 1638401 is 0x190001, that is 25 × 65536 + 1, and 1642497 is 0x191001.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetPosUpdate_Report", Value=1638401)]
      [XmlEnum(@"MSG_PetPosUpdate_Report")]
      MSG_PetPosUpdate_Report = 1638401,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetPosClient_Notice", Value=1642497)]
      [XmlEnum(@"MSG_PetPosClient_Notice")]
      MSG_PetPosClient_Notice = 1642497,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetAcitve_Request", Value=1638402)]
      [XmlEnum(@"MSG_PetAcitve_Request")]
      MSG_PetAcitve_Request = 1638402,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetAcitve_Response", Value=1642498)]
      [XmlEnum(@"MSG_PetAcitve_Response")]
      MSG_PetAcitve_Response = 1642498,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetDeacitve_Request", Value=1638403)]
      [XmlEnum(@"MSG_PetDeacitve_Request")]
      MSG_PetDeacitve_Request = 1638403,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetDeacitve_Response", Value=1642499)]
      [XmlEnum(@"MSG_PetDeacitve_Response")]
      MSG_PetDeacitve_Response = 1642499,
            
      /// <summary>
      /// 1642500 is 0x191004, a notice in the +4096 range; 1638404 is not a member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetList_Notice", Value=1642500)]
      [XmlEnum(@"MSG_PetList_Notice")]
      MSG_PetList_Notice = 1642500,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetDelete_Request", Value=1638405)]
      [XmlEnum(@"MSG_PetDelete_Request")]
      MSG_PetDelete_Request = 1638405,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetDelete_Response", Value=1642501)]
      [XmlEnum(@"MSG_PetDelete_Response")]
      MSG_PetDelete_Response = 1642501,
            
      /// <summary>
      /// 1638406 (0x190006) pairs with 1642502.
      /// </summary>
      [XmlEnum(@"MSG_PetRelive_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetRelive_Request", Value=1638406)]
      MSG_PetRelive_Request = 1638406,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetRelive_Response", Value=1642502)]
      [XmlEnum(@"MSG_PetRelive_Response")]
      MSG_PetRelive_Response = 1642502,
            
      [XmlEnum(@"MSG_PetRename_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetRename_Request", Value=1638407)]
      MSG_PetRename_Request = 1638407,
            
      [XmlEnum(@"MSG_PetRename_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetRename_Response", Value=1642503)]
      MSG_PetRename_Response = 1642503,
            
      [XmlEnum(@"MSG_PetGrow_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetGrow_Request", Value=1638408)]
      MSG_PetGrow_Request = 1638408,
            
      [XmlEnum(@"MSG_PetGrow_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetGrow_Response", Value=1642504)]
      MSG_PetGrow_Response = 1642504,
            
      /// <summary>
      /// 1638409 (0x190009) pairs with 1642505.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetSkillLearn_Request", Value=1638409)]
      [XmlEnum(@"MSG_PetSkillLearn_Request")]
      MSG_PetSkillLearn_Request = 1638409,
            
      [XmlEnum(@"MSG_PetSkillLearn_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetSkillLearn_Response", Value=1642505)]
      MSG_PetSkillLearn_Response = 1642505,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetSkillForget_Request", Value=1638410)]
      [XmlEnum(@"MSG_PetSkillForget_Request")]
      MSG_PetSkillForget_Request = 1638410,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetSkillForget_Response", Value=1642506)]
      [XmlEnum(@"MSG_PetSkillForget_Response")]
      MSG_PetSkillForget_Response = 1642506,
            
      /// <summary>
      /// 1638411 is 0x19000B.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetEvolve_Request", Value=1638411)]
      [XmlEnum(@"MSG_PetEvolve_Request")]
      MSG_PetEvolve_Request = 1638411,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetEvolve_Response", Value=1642507)]
      [XmlEnum(@"MSG_PetEvolve_Response")]
      MSG_PetEvolve_Response = 1642507,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetDrug_Request", Value=1638412)]
      [XmlEnum(@"MSG_PetDrug_Request")]
      MSG_PetDrug_Request = 1638412,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetDrug_Response", Value=1642508)]
      [XmlEnum(@"MSG_PetDrug_Response")]
      MSG_PetDrug_Response = 1642508,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetRenascence_Request", Value=1638413)]
      [XmlEnum(@"MSG_PetRenascence_Request")]
      MSG_PetRenascence_Request = 1638413,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetRenascence_Response", Value=1642509)]
      [XmlEnum(@"MSG_PetRenascence_Response")]
      MSG_PetRenascence_Response = 1642509,
            
      /// <summary>
      /// 1638414 (0x19000E) pairs with 1642510.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetBuySlot_Request", Value=1638414)]
      [XmlEnum(@"MSG_PetBuySlot_Request")]
      MSG_PetBuySlot_Request = 1638414,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetBuySlot_Response", Value=1642510)]
      [XmlEnum(@"MSG_PetBuySlot_Response")]
      MSG_PetBuySlot_Response = 1642510,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetContainer_Request", Value=1638415)]
      [XmlEnum(@"MSG_PetContainer_Request")]
      MSG_PetContainer_Request = 1638415,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetContainer_Response", Value=1642511)]
      [XmlEnum(@"MSG_PetContainer_Response")]
      MSG_PetContainer_Response = 1642511,
            
      /// <summary>
      /// 1638416 is 0x190010 and 1642512 is 0x191010.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetSkillReplace_Request", Value=1638416)]
      [XmlEnum(@"MSG_PetSkillReplace_Request")]
      MSG_PetSkillReplace_Request = 1638416,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_PetSkillReplace_Response", Value=1642512)]
      [XmlEnum(@"MSG_PetSkillReplace_Response")]
      MSG_PetSkillReplace_Response = 1642512,
            
      /// <summary>
      /// 1703937 is 0x1A0001, that is 26 × 65536 + 1, and 1708033 is 0x1A1001.
      /// </summary>
      [XmlEnum(@"MSG_TeamBuild_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamBuild_Request", Value=1703937)]
      MSG_TeamBuild_Request = 1703937,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamBuild_Response", Value=1708033)]
      [XmlEnum(@"MSG_TeamBuild_Response")]
      MSG_TeamBuild_Response = 1708033,
            
      /// <summary>
      /// 1703938 (0x1A0002) is a notice.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamBuildOppositeTip_Notice", Value=1703938)]
      [XmlEnum(@"MSG_TeamBuildOppositeTip_Notice")]
      MSG_TeamBuildOppositeTip_Notice = 1703938,
            
      [XmlEnum(@"MSG_TeamDismiss_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamDismiss_Request", Value=1703939)]
      MSG_TeamDismiss_Request = 1703939,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamDismiss_Response", Value=1708035)]
      [XmlEnum(@"MSG_TeamDismiss_Response")]
      MSG_TeamDismiss_Response = 1708035,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamDismissOppositeTip_Notice", Value=1703940)]
      [XmlEnum(@"MSG_TeamDismissOppositeTip_Notice")]
      MSG_TeamDismissOppositeTip_Notice = 1703940,
            
      /// <summary>
      /// 1703941 (0x1A0005) pairs with 1708037.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamChangeLeader_Request", Value=1703941)]
      [XmlEnum(@"MSG_TeamChangeLeader_Request")]
      MSG_TeamChangeLeader_Request = 1703941,
            
      [XmlEnum(@"MSG_TeamChangeLeader_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamChangeLeader_Response", Value=1708037)]
      MSG_TeamChangeLeader_Response = 1708037,
            
      [XmlEnum(@"MSG_TeamLeave_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamLeave_Request", Value=1703942)]
      MSG_TeamLeave_Request = 1703942,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamLeave_Response", Value=1708038)]
      [XmlEnum(@"MSG_TeamLeave_Response")]
      MSG_TeamLeave_Response = 1708038,
            
      [XmlEnum(@"MSG_TeamLeaveOppositeTip_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamLeaveOppositeTip_Notice", Value=1703943)]
      MSG_TeamLeaveOppositeTip_Notice = 1703943,
            
      [XmlEnum(@"MSG_TeamKick_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamKick_Request", Value=1703944)]
      MSG_TeamKick_Request = 1703944,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamKick_Response", Value=1708040)]
      [XmlEnum(@"MSG_TeamKick_Response")]
      MSG_TeamKick_Response = 1708040,
            
      [XmlEnum(@"MSG_TeamProposal_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamProposal_Request", Value=1703945)]
      MSG_TeamProposal_Request = 1703945,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamProposal_Response", Value=1708041)]
      [XmlEnum(@"MSG_TeamProposal_Response")]
      MSG_TeamProposal_Response = 1708041,
            
      /// <summary>
      /// 1703946 (0x1A000A) is a notice.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamProposalExamine_Notice", Value=1703946)]
      [XmlEnum(@"MSG_TeamProposalExamine_Notice")]
      MSG_TeamProposalExamine_Notice = 1703946,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamProposalExamineAnswer_Request", Value=1703947)]
      [XmlEnum(@"MSG_TeamProposalExamineAnswer_Request")]
      MSG_TeamProposalExamineAnswer_Request = 1703947,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamProposalExamineAnswer_Response", Value=1708043)]
      [XmlEnum(@"MSG_TeamProposalExamineAnswer_Response")]
      MSG_TeamProposalExamineAnswer_Response = 1708043,
            
      /// <summary>
      /// 1703948 (0x1A000C) is a notice.
      /// </summary>
      [XmlEnum(@"MSG_TeamProposal_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamProposal_Notice", Value=1703948)]
      MSG_TeamProposal_Notice = 1703948,
            
      [XmlEnum(@"MSG_TeamProposalAnswer_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamProposalAnswer_Request", Value=1703949)]
      MSG_TeamProposalAnswer_Request = 1703949,
            
      [XmlEnum(@"MSG_TeamProposalAnswer_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamProposalAnswer_Response", Value=1708045)]
      MSG_TeamProposalAnswer_Response = 1708045,
            
      [XmlEnum(@"MSG_TeamApply_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamApply_Request", Value=1703950)]
      MSG_TeamApply_Request = 1703950,
            
      [XmlEnum(@"MSG_TeamApply_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamApply_Response", Value=1708046)]
      MSG_TeamApply_Response = 1708046,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamApplyAnswer_Request", Value=1703951)]
      [XmlEnum(@"MSG_TeamApplyAnswer_Request")]
      MSG_TeamApplyAnswer_Request = 1703951,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamApplyAnswer_Response", Value=1708047)]
      [XmlEnum(@"MSG_TeamApplyAnswer_Response")]
      MSG_TeamApplyAnswer_Response = 1708047,
            
      /// <summary>
      /// 1703952 to 1703958 (0x1A0010–0x1A0016) are notices.
      /// </summary>
      [XmlEnum(@"MSG_TeamBaseDataUpdate_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamBaseDataUpdate_Notice", Value=1703952)]
      MSG_TeamBaseDataUpdate_Notice = 1703952,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamSyncHPMPUpdate_Notice", Value=1703953)]
      [XmlEnum(@"MSG_TeamSyncHPMPUpdate_Notice")]
      MSG_TeamSyncHPMPUpdate_Notice = 1703953,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamFlagUpdate_Notice", Value=1703954)]
      [XmlEnum(@"MSG_TeamFlagUpdate_Notice")]
      MSG_TeamFlagUpdate_Notice = 1703954,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberClear_Notice", Value=1703955)]
      [XmlEnum(@"MSG_TeamMemberClear_Notice")]
      MSG_TeamMemberClear_Notice = 1703955,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamApplyerBaseData_Notice", Value=1703956)]
      [XmlEnum(@"MSG_TeamApplyerBaseData_Notice")]
      MSG_TeamApplyerBaseData_Notice = 1703956,
            
      [XmlEnum(@"MSG_TeamApplyerClear_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamApplyerClear_Notice", Value=1703957)]
      MSG_TeamApplyerClear_Notice = 1703957,
            
      [XmlEnum(@"MSG_TeamSyncPosUpdate_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamSyncPosUpdate_Notice", Value=1703958)]
      MSG_TeamSyncPosUpdate_Notice = 1703958,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamSyncBuffUpdate_Notice", Value=1703959)]
      [XmlEnum(@"MSG_TeamSyncBuffUpdate_Notice")]
      MSG_TeamSyncBuffUpdate_Notice = 1703959,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamCallFriend_Request", Value=1703959)]
      [XmlEnum(@"MSG_TeamCallFriend_Request")]
      MSG_TeamCallFriend_Request = 1703959,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamCallFriend_Response", Value=1708055)]
      [XmlEnum(@"MSG_TeamCallFriend_Response")]
      MSG_TeamCallFriend_Response = 1708055,
            
      [XmlEnum(@"MSG_TeamJoinCall_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamJoinCall_Request", Value=1703960)]
      MSG_TeamJoinCall_Request = 1703960,
            
      [XmlEnum(@"MSG_TeamJoinCall_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamJoinCall_Response", Value=1708056)]
      MSG_TeamJoinCall_Response = 1708056,
            
      /// <summary>
      /// 1703961 is 0x1A0019.
      /// </summary>
      [XmlEnum(@"MSG_ScreenPlayerInfo_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ScreenPlayerInfo_Request", Value=1703961)]
      MSG_ScreenPlayerInfo_Request = 1703961,
            
      /// <summary>
      /// 1753113 is 0x1AC019, which is 1703961 + 49152.
      /// </summary>
      [XmlEnum(@"MSG_ScreenPlayerInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ScreenPlayerInfo_Response", Value=1753113)]
      MSG_ScreenPlayerInfo_Response = 1753113,
            
      /// <summary>
      /// 1703962 (0x1A001A) pairs with 1708058.
      /// </summary>
      [XmlEnum(@"MSG_TeamLeaderFollowOrder_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamLeaderFollowOrder_Request", Value=1703962)]
      MSG_TeamLeaderFollowOrder_Request = 1703962,
            
      [XmlEnum(@"MSG_TeamLeaderFollowOrder_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamLeaderFollowOrder_Response", Value=1708058)]
      MSG_TeamLeaderFollowOrder_Response = 1708058,
            
      /// <summary>
      /// 1708059 is 0x1A101B.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamLeaderFollowOrder_Notice", Value=1708059)]
      [XmlEnum(@"MSG_TeamLeaderFollowOrder_Notice")]
      MSG_TeamLeaderFollowOrder_Notice = 1708059,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollowOrder_Request", Value=1703964)]
      [XmlEnum(@"MSG_TeamMemberFollowOrder_Request")]
      MSG_TeamMemberFollowOrder_Request = 1703964,
            
      [XmlEnum(@"MSG_TeamMemberFollowOrder_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollowOrder_Response", Value=1708060)]
      MSG_TeamMemberFollowOrder_Response = 1708060,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollow_Request", Value=1703965)]
      [XmlEnum(@"MSG_TeamMemberFollow_Request")]
      MSG_TeamMemberFollow_Request = 1703965,
            
      [XmlEnum(@"MSG_TeamMemberFollow_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollow_Response", Value=1708061)]
      MSG_TeamMemberFollow_Response = 1708061,
            
      /// <summary>
      /// 1703967 (0x1A001F) pairs with 1708063.
      /// </summary>
      [XmlEnum(@"MSG_TeamMemberFollowEnterList_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollowEnterList_Request", Value=1703967)]
      MSG_TeamMemberFollowEnterList_Request = 1703967,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollowEnterList_Response", Value=1708063)]
      [XmlEnum(@"MSG_TeamMemberFollowEnterList_Response")]
      MSG_TeamMemberFollowEnterList_Response = 1708063,
            
      /// <summary>
      /// 1708064 is 0x1A1020.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollowInfo_Notice", Value=1708064)]
      [XmlEnum(@"MSG_TeamMemberFollowInfo_Notice")]
      MSG_TeamMemberFollowInfo_Notice = 1708064,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollowCancel_Report", Value=1703969)]
      [XmlEnum(@"MSG_TeamMemberFollowCancel_Report")]
      MSG_TeamMemberFollowCancel_Report = 1703969,
            
      [XmlEnum(@"MSG_TeamMemberAutoFollow_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberAutoFollow_Request", Value=1703970)]
      MSG_TeamMemberAutoFollow_Request = 1703970,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberAutoFollow_Response", Value=1708066)]
      [XmlEnum(@"MSG_TeamMemberAutoFollow_Response")]
      MSG_TeamMemberAutoFollow_Response = 1708066,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollowLose_Report", Value=1703971)]
      [XmlEnum(@"MSG_TeamMemberFollowLose_Report")]
      MSG_TeamMemberFollowLose_Report = 1703971,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamMemberFollowSpeed_Report", Value=1703972)]
      [XmlEnum(@"MSG_TeamMemberFollowSpeed_Report")]
      MSG_TeamMemberFollowSpeed_Report = 1703972,
            
      /// <summary>
      /// 1703973 (0x1A0025) pairs with 1708069.
      /// </summary>
      [XmlEnum(@"MSG_TeamList_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamList_Request", Value=1703973)]
      MSG_TeamList_Request = 1703973,
            
      [XmlEnum(@"MSG_TeamList_Reponse")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamList_Reponse", Value=1708069)]
      MSG_TeamList_Reponse = 1708069,
            
      [XmlEnum(@"MSG_SetTeamPurpose_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SetTeamPurpose_Request", Value=1703974)]
      MSG_SetTeamPurpose_Request = 1703974,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SetTeamPurpose_Reponse", Value=1708070)]
      [XmlEnum(@"MSG_SetTeamPurpose_Reponse")]
      MSG_SetTeamPurpose_Reponse = 1708070,
            
      /// <summary>
      /// 1703975 (0x1A0027) is the highest team low-range number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_TeamPurpose_Notice", Value=1703975)]
      [XmlEnum(@"MSG_TeamPurpose_Notice")]
      MSG_TeamPurpose_Notice = 1703975,
            
      /// <summary>
      /// 1769473 is 0x1B0001, that is 27 × 65536 + 1, and 1773569 is 0x1B1001.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchList_Request", Value=1769473)]
      [XmlEnum(@"MSG_MatchList_Request")]
      MSG_MatchList_Request = 1769473,
            
      [XmlEnum(@"MSG_MatchList_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchList_Response", Value=1773569)]
      MSG_MatchList_Response = 1773569,
            
      [XmlEnum(@"MSG_MatchConfirm_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchConfirm_Notice", Value=1769474)]
      MSG_MatchConfirm_Notice = 1769474,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchConfirmAnswer_Request", Value=1769475)]
      [XmlEnum(@"MSG_MatchConfirmAnswer_Request")]
      MSG_MatchConfirmAnswer_Request = 1769475,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchConfirmAnswer_Response", Value=1773571)]
      [XmlEnum(@"MSG_MatchConfirmAnswer_Response")]
      MSG_MatchConfirmAnswer_Response = 1773571,
            
      [XmlEnum(@"MSG_MatchSignedUp_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchSignedUp_Request", Value=1769476)]
      MSG_MatchSignedUp_Request = 1769476,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchSignedUp_Response", Value=1773572)]
      [XmlEnum(@"MSG_MatchSignedUp_Response")]
      MSG_MatchSignedUp_Response = 1773572,
            
      [XmlEnum(@"MSG_MatchCancel_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchCancel_Request", Value=1769477)]
      MSG_MatchCancel_Request = 1769477,
            
      [XmlEnum(@"MSG_MatchCancel_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchCancel_Response", Value=1773573)]
      MSG_MatchCancel_Response = 1773573,
            
      /// <summary>
      /// 1769478 (0x1B0006) is a notice.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchList_Notice", Value=1769478)]
      [XmlEnum(@"MSG_MatchList_Notice")]
      MSG_MatchList_Notice = 1769478,
            
      /// <summary>
      /// 1769479 (0x1B0007) pairs with 1773575.
      /// </summary>
      [XmlEnum(@"MSG_MatchTeam_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchTeam_Request", Value=1769479)]
      MSG_MatchTeam_Request = 1769479,
            
      [XmlEnum(@"MSG_MatchTeam_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MatchTeam_Response", Value=1773575)]
      MSG_MatchTeam_Response = 1773575,
            
      /// <summary>
      /// 1835009 is 0x1C0001, that is 28 × 65536 + 1, and 1839105 is 0x1C1001.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SearchFriend_Request", Value=1835009)]
      [XmlEnum(@"MSG_SearchFriend_Request")]
      MSG_SearchFriend_Request = 1835009,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SearchFriend_Response", Value=1839105)]
      [XmlEnum(@"MSG_SearchFriend_Response")]
      MSG_SearchFriend_Response = 1839105,
            
      [XmlEnum(@"MSG_SearchCondtion_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SearchCondtion_Request", Value=1835010)]
      MSG_SearchCondtion_Request = 1835010,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_SearchCondtion_Response", Value=1839106)]
      [XmlEnum(@"MSG_SearchCondtion_Response")]
      MSG_SearchCondtion_Response = 1839106,
            
      [XmlEnum(@"MSG_AddTFriend_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddTFriend_Request", Value=1835011)]
      MSG_AddTFriend_Request = 1835011,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddTFriend_Response", Value=1839107)]
      [XmlEnum(@"MSG_AddTFriend_Response")]
      MSG_AddTFriend_Response = 1839107,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RemoveTFriend_Request", Value=1835012)]
      [XmlEnum(@"MSG_RemoveTFriend_Request")]
      MSG_RemoveTFriend_Request = 1835012,
            
      [XmlEnum(@"MSG_RemoveTFriend_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RemoveTFriend_Response", Value=1839108)]
      MSG_RemoveTFriend_Response = 1839108,
            
      /// <summary>
      /// 1835013 to 1835016 (0x1C0005–0x1C0008) are notices.
      /// </summary>
      [XmlEnum(@"MSG_AddTFriends_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddTFriends_Notice", Value=1835013)]
      MSG_AddTFriends_Notice = 1835013,
            
      [XmlEnum(@"MSG_RemoveTFriends_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RemoveTFriends_Notice", Value=1835014)]
      MSG_RemoveTFriends_Notice = 1835014,
            
      [XmlEnum(@"MSG_UpdateTFriends_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_UpdateTFriends_Notice", Value=1835015)]
      MSG_UpdateTFriends_Notice = 1835015,
            
      [XmlEnum(@"MSG_FriendData_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendData_Notice", Value=1835016)]
      MSG_FriendData_Notice = 1835016,
            
      [XmlEnum(@"MSG_CharZone_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharZone_Request", Value=1835017)]
      MSG_CharZone_Request = 1835017,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CharZone_Response", Value=1839113)]
      [XmlEnum(@"MSG_CharZone_Response")]
      MSG_CharZone_Response = 1839113,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MoveTarget_Request", Value=1835018)]
      [XmlEnum(@"MSG_MoveTarget_Request")]
      MSG_MoveTarget_Request = 1835018,
            
      [XmlEnum(@"MSG_MoveTarget_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_MoveTarget_Response", Value=1839114)]
      MSG_MoveTarget_Response = 1839114,
            
      /// <summary>
      /// 1835019 is 0x1C000B.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddFriendWithAckReuqest", Value=1835019)]
      [XmlEnum(@"MSG_AddFriendWithAckReuqest")]
      MSG_AddFriendWithAckReuqest = 1835019,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddFriendWithAckResponse", Value=1839115)]
      [XmlEnum(@"MSG_AddFriendWithAckResponse")]
      MSG_AddFriendWithAckResponse = 1839115,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddFriendAskTargetNotice", Value=1835020)]
      [XmlEnum(@"MSG_AddFriendAskTargetNotice")]
      MSG_AddFriendAskTargetNotice = 1835020,
            
      [XmlEnum(@"MSG_AddFriendAckRequest")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddFriendAckRequest", Value=1835021)]
      MSG_AddFriendAckRequest = 1835021,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddFriendAckResponse", Value=1839117)]
      [XmlEnum(@"MSG_AddFriendAckResponse")]
      MSG_AddFriendAckResponse = 1839117,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RemoveFriendRequest", Value=1835022)]
      [XmlEnum(@"MSG_RemoveFriendRequest")]
      MSG_RemoveFriendRequest = 1835022,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RemoveFriendResponse", Value=1839118)]
      [XmlEnum(@"MSG_RemoveFriendResponse")]
      MSG_RemoveFriendResponse = 1839118,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendGiveEnergy_Request", Value=1835023)]
      [XmlEnum(@"MSG_FriendGiveEnergy_Request")]
      MSG_FriendGiveEnergy_Request = 1835023,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendGiveEnergy_Response", Value=1839119)]
      [XmlEnum(@"MSG_FriendGiveEnergy_Response")]
      MSG_FriendGiveEnergy_Response = 1839119,
            
      [XmlEnum(@"MSG_FriendGatherEnergy_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendGatherEnergy_Request", Value=1835024)]
      MSG_FriendGatherEnergy_Request = 1835024,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendGatherEnergy_Response", Value=1839120)]
      [XmlEnum(@"MSG_FriendGatherEnergy_Response")]
      MSG_FriendGatherEnergy_Response = 1839120,
            
      /// <summary>
      /// 1835025 (0x1C0011) pairs with 1839121.
      /// </summary>
      [XmlEnum(@"MSG_FriendHeadIcon_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendHeadIcon_Request", Value=1835025)]
      MSG_FriendHeadIcon_Request = 1835025,
            
      [XmlEnum(@"MSG_FriendHeadIcon_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendHeadIcon_Response", Value=1839121)]
      MSG_FriendHeadIcon_Response = 1839121,
            
      [XmlEnum(@"MSG_FriendCheckIconState_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendCheckIconState_Request", Value=1835026)]
      MSG_FriendCheckIconState_Request = 1835026,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendCheckIconState_Response", Value=1839122)]
      [XmlEnum(@"MSG_FriendCheckIconState_Response")]
      MSG_FriendCheckIconState_Response = 1839122,
            
      /// <summary>
      /// 1835027 (0x1C0013) has no response member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_FriendAddContact_Request", Value=1835027)]
      [XmlEnum(@"MSG_FriendAddContact_Request")]
      MSG_FriendAddContact_Request = 1835027,
            
      /// <summary>
      /// 1900545 is 0x1D0001, that is 29 × 65536 + 1.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CangqiongPK_Request", Value=1900545)]
      [XmlEnum(@"MSG_CangqiongPK_Request")]
      MSG_CangqiongPK_Request = 1900545,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CangqiongPK_Response", Value=1904640)]
      [XmlEnum(@"MSG_CangqiongPK_Response")]
      MSG_CangqiongPK_Response = 1904640,
            
      /// <summary>
      /// 1900546 and 1900547 are notices.
      /// </summary>
      [XmlEnum(@"MSG_CangqiongRank_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CangqiongRank_Notice", Value=1900546)]
      MSG_CangqiongRank_Notice = 1900546,
            
      [XmlEnum(@"MSG_CangqiongReward_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_CangqiongReward_Notice", Value=1900547)]
      MSG_CangqiongReward_Notice = 1900547,
            
      /// <summary>
      /// 1966081 is 0x1E0001, that is 30 × 65536 + 1, and 1970177 is 0x1E1001.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_NewerReward_Request", Value=1966081)]
      [XmlEnum(@"MSG_Sign_NewerReward_Request")]
      MSG_Sign_NewerReward_Request = 1966081,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_NewerReward_Response", Value=1970177)]
      [XmlEnum(@"MSG_Sign_NewerReward_Response")]
      MSG_Sign_NewerReward_Response = 1970177,
            
      [XmlEnum(@"MSG_Sign_DailyReward_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_DailyReward_Request", Value=1966082)]
      MSG_Sign_DailyReward_Request = 1966082,
            
      [XmlEnum(@"MSG_Sign_DailyReward_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_DailyReward_Response", Value=1970178)]
      MSG_Sign_DailyReward_Response = 1970178,
            
      [XmlEnum(@"MSG_Sign_DailyVipReward_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_DailyVipReward_Request", Value=1966083)]
      MSG_Sign_DailyVipReward_Request = 1966083,
            
      [XmlEnum(@"MSG_Sign_DailyVipReward_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_DailyVipReward_Response", Value=1970179)]
      MSG_Sign_DailyVipReward_Response = 1970179,
            
      [XmlEnum(@"MSG_Sign_LevelReward_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_LevelReward_Request", Value=1966084)]
      MSG_Sign_LevelReward_Request = 1966084,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_LevelReward_Response", Value=1970180)]
      [XmlEnum(@"MSG_Sign_LevelReward_Response")]
      MSG_Sign_LevelReward_Response = 1970180,
            
      [XmlEnum(@"MSG_Sign_OnlineReward_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_OnlineReward_Request", Value=1966085)]
      MSG_Sign_OnlineReward_Request = 1966085,
            
      [XmlEnum(@"MSG_Sign_onlineReward_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_onlineReward_Response", Value=1970181)]
      MSG_Sign_onlineReward_Response = 1970181,
            
      /// <summary>
      /// 1966086 is 0x1E0006. This identifier starts with Msg_, not MSG_. XML text and Enum.Parse
      /// both need that exact case.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Msg_Sign_DailyRetroactive_Requrst", Value=1966086)]
      [XmlEnum(@"Msg_Sign_DailyRetroactive_Requrst")]
      Msg_Sign_DailyRetroactive_Requrst = 1966086,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_DailyRetroactive_Response", Value=1970182)]
      [XmlEnum(@"MSG_Sign_DailyRetroactive_Response")]
      MSG_Sign_DailyRetroactive_Response = 1970182,
            
      /// <summary>
      /// 1970183 is 0x1E1007.
      /// </summary>
      [XmlEnum(@"Msg_sign_PlayerInfo_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"Msg_sign_PlayerInfo_Notice", Value=1970183)]
      Msg_sign_PlayerInfo_Notice = 1970183,
            
      /// <summary>
      /// 1966088 is 0x1E0008. Its response below begins with MSG_, so the two names of this pair
      /// differ in case.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"Msg_Sign_Config_Request", Value=1966088)]
      [XmlEnum(@"Msg_Sign_Config_Request")]
      Msg_Sign_Config_Request = 1966088,
            
      [XmlEnum(@"MSG_Sign_Config_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Sign_Config_Response", Value=1970184)]
      MSG_Sign_Config_Response = 1970184,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddEnergyInfo_Request", Value=1966089)]
      [XmlEnum(@"MSG_AddEnergyInfo_Request")]
      MSG_AddEnergyInfo_Request = 1966089,
            
      [XmlEnum(@"MSG_AddEnergyInfo_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddEnergyInfo_Response", Value=1970185)]
      MSG_AddEnergyInfo_Response = 1970185,
            
      /// <summary>
      /// 1966096 is 0x1E0010; 1966090 to 1966095 are unused.
      /// </summary>
      [XmlEnum(@"MSG_AddEnergy_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddEnergy_Request", Value=1966096)]
      MSG_AddEnergy_Request = 1966096,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_AddEnergy_Response", Value=1970192)]
      [XmlEnum(@"MSG_AddEnergy_Response")]
      MSG_AddEnergy_Response = 1970192,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_VIPAddEnergy_Request", Value=1966097)]
      [XmlEnum(@"MSG_VIPAddEnergy_Request")]
      MSG_VIPAddEnergy_Request = 1966097,
            
      [XmlEnum(@"MSG_VIPAddEnergy_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_VIPAddEnergy_Response", Value=1970193)]
      MSG_VIPAddEnergy_Response = 1970193,
            
      /// <summary>
      /// 1966098 (0x1E0012) pairs with 1970194.
      /// </summary>
      [XmlEnum(@"MSG_NewServer_Activity_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewServer_Activity_Request", Value=1966098)]
      MSG_NewServer_Activity_Request = 1966098,
            
      [XmlEnum(@"MSG_NewServer_Activity_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewServer_Activity_Response", Value=1970194)]
      MSG_NewServer_Activity_Response = 1970194,
            
      [XmlEnum(@"MSG_Newserver_Activity_State_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Newserver_Activity_State_Notice", Value=1966099)]
      MSG_Newserver_Activity_State_Notice = 1966099,
            
      [XmlEnum(@"Msg_Newserver_Activity_Cfg_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"Msg_Newserver_Activity_Cfg_Notice", Value=1966100)]
      Msg_Newserver_Activity_Cfg_Notice = 1966100,
            
      [XmlEnum(@"MSG_Newserver_Charge_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Newserver_Charge_Request", Value=1966101)]
      MSG_Newserver_Charge_Request = 1966101,
            
      [XmlEnum(@"MSG_Newserver_Charge_Response")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Newserver_Charge_Response", Value=1970197)]
      MSG_Newserver_Charge_Response = 1970197,
            
      [XmlEnum(@"MSG_Newserver_Charge_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Newserver_Charge_Notice", Value=1966102)]
      MSG_Newserver_Charge_Notice = 1966102,
            
      /// <summary>
      /// 1966103 (0x1E0017) pairs with 1970199.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Newserver_ArenaRank_Request", Value=1966103)]
      [XmlEnum(@"MSG_Newserver_ArenaRank_Request")]
      MSG_Newserver_ArenaRank_Request = 1966103,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Newserver_ArenaRank_Response", Value=1970199)]
      [XmlEnum(@"MSG_Newserver_ArenaRank_Response")]
      MSG_Newserver_ArenaRank_Response = 1970199,
            
      [XmlEnum(@"MSG_Newserver_Recharge_Cfg_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Newserver_Recharge_Cfg_Notice", Value=1966104)]
      MSG_Newserver_Recharge_Cfg_Notice = 1966104,
            
      /// <summary>
      /// 1966105 (0x1E0019) is the highest sign-block number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Newserver_Recharge_State_Notice", Value=1966105)]
      [XmlEnum(@"MSG_Newserver_Recharge_State_Notice")]
      MSG_Newserver_Recharge_State_Notice = 1966105,
            
      /// <summary>
      /// 2359297 is 0x240001, that is 36 × 65536 + 1. It is at least 2097152, so it takes four
      /// varint bytes. No members use 0x1F0000–0x23FFFF.
      /// </summary>
      [XmlEnum(@"MSG_NewRoleAct_GetState_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewRoleAct_GetState_Request", Value=2359297)]
      MSG_NewRoleAct_GetState_Request = 2359297,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewRoleAct_GetState_Response", Value=2363393)]
      [XmlEnum(@"MSG_NewRoleAct_GetState_Response")]
      MSG_NewRoleAct_GetState_Response = 2363393,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewRoleAct_Buy_Request", Value=2359298)]
      [XmlEnum(@"MSG_NewRoleAct_Buy_Request")]
      MSG_NewRoleAct_Buy_Request = 2359298,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewRoleAct_Buy_Response", Value=2363394)]
      [XmlEnum(@"MSG_NewRoleAct_Buy_Response")]
      MSG_NewRoleAct_Buy_Response = 2363394,
            
      [XmlEnum(@"MSG_NewRoleAct_GetReward_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewRoleAct_GetReward_Request", Value=2359299)]
      MSG_NewRoleAct_GetReward_Request = 2359299,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewRoleAct_GetReward_Response", Value=2363395)]
      [XmlEnum(@"MSG_NewRoleAct_GetReward_Response")]
      MSG_NewRoleAct_GetReward_Response = 2363395,
            
      /// <summary>
      /// 2363396 and 2363397 (0x241004, 0x241005) are notices.
      /// </summary>
      [XmlEnum(@"MSG_NewRoleAct_SyncInfo_Notice")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewRoleAct_SyncInfo_Notice", Value=2363396)]
      MSG_NewRoleAct_SyncInfo_Notice = 2363396,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_NewRoleAct_SyncActData_Notice", Value=2363397)]
      [XmlEnum(@"MSG_NewRoleAct_SyncActData_Notice")]
      MSG_NewRoleAct_SyncActData_Notice = 2363397,
            
      /// <summary>
      /// 805306368 is 0x30000000, with its low 28 bits all zero. It is at least 268435456, so
      /// protobuf writes it in five varint bytes.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_ErrCode_Response", Value=805306368)]
      [XmlEnum(@"MSG_ErrCode_Response")]
      MSG_ErrCode_Response = 805306368,
            
      /// <summary>
      /// 1073741825 is 0x40000001, that is 2^30 + 1.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DimensionTest_Require", Value=1073741825)]
      [XmlEnum(@"MSG_DimensionTest_Require")]
      MSG_DimensionTest_Require = 1073741825,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DimensionTest_Response", Value=1073741826)]
      [XmlEnum(@"MSG_DimensionTest_Response")]
      MSG_DimensionTest_Response = 1073741826,
            
      [XmlEnum(@"MSG_DimensionCharJoin_Require")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DimensionCharJoin_Require", Value=1073741827)]
      MSG_DimensionCharJoin_Require = 1073741827,
            
      [XmlEnum(@"MSG_DimensionCharLeave_Require")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DimensionCharLeave_Require", Value=1073741828)]
      MSG_DimensionCharLeave_Require = 1073741828,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_DimensionChat_Require", Value=1073741829)]
      [XmlEnum(@"MSG_DimensionChat_Require")]
      MSG_DimensionChat_Require = 1073741829,
            
      /// <summary>
      /// 1342177281 is 0x50000001.
      /// </summary>
      [XmlEnum(@"MSG_BattleMatch_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BattleMatch_Request", Value=1342177281)]
      MSG_BattleMatch_Request = 1342177281,
            
      [XmlEnum(@"MSG_BattleCancel_Request")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_BattleCancel_Request", Value=1342177282)]
      MSG_BattleCancel_Request = 1342177282,
            
      /// <summary>
      /// 1879048193 is 0x70000001, also five varint bytes.
      /// </summary>
      [XmlEnum(@"MSG_Battle_Inform")]
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_Battle_Inform", Value=1879048193)]
      MSG_Battle_Inform = 1879048193,
            
      /// <summary>
      /// 1879048194 (0x70000002) is the largest value. It stays below int.MaxValue, 2147483647
      /// (0x7FFFFFFF); a member of 0x80000000 or more would not compile without a wider underlying
      /// type.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"MSG_RankTopPlayerLogin", Value=1879048194)]
      [XmlEnum(@"MSG_RankTopPlayerLogin")]
      MSG_RankTopPlayerLogin = 1879048194,
    }

}
