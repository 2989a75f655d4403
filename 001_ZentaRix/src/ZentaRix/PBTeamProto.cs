/*
 * Defines protobuf-net message classes for team membership changes, invitations and applications,
 * leaving a team dungeon or session, relaying character info, and syncing a list of teams. Each
 * class can also be written by XmlSerializer. Every class keeps its values in private backing
 * fields behind plain get/set properties, with no validation or logic. The ProtoMember numbers
 * form the binary wire contract. uint and enum members are written as varints, and class-typed
 * members are nested as length-delimited submessages. Each class also holds its own
 * extensionObject, so fields it does not declare survive a decode followed by a re-encode.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZentaRix
{
    /// <summary>
    /// Carries a team id in field 1 and a role payload in field 2. A freshly constructed instance
    /// has team_id 0 and role null, and neither is written in that state, so encoding it yields
    /// zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamAddMemberSync")]
    [XmlType(TypeName="PBTeamAddMemberSync")]
    public class PBTeamAddMemberSync : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net calls this while encoding and decoding. Extensible.GetExtensionObject
        /// allocates the store in extensionObject only when createIfMissing is true, so a message
        /// that never met an unknown field keeps a null store.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Holds the raw bytes of any field number this class does not declare, so a re-serialize
        /// passes those fields on instead of dropping them.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Stays 0 until it is set or decoded. Because of the DefaultValue below, 0 is also what an
        /// absent field reads back as, so a team id of 0 cannot be told apart from a missing one.
        /// </summary>
        private uint _team_id;
        
        /// <summary>
        /// TwosComplement on a uint means a plain varint after tag byte 0x08. For example, team_id
        /// 300 becomes 0x08 0xAC 0x02, and uint.MaxValue needs five value bytes. A value equal to
        /// DefaultValue (0) is skipped by protobuf-net, and by XmlSerializer for the team_id
        /// attribute.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("team_id")]
        public uint team_id
        {
            get { return _team_id; }
            // Accepts any uint, including 0, with no check.
            set { _team_id = value; }
        }
        /// <summary>
        /// Starts null, which matches the DefaultValue(null) below, so no role bytes are emitted
        /// until a role is assigned.
        /// </summary>
        private PBRoleBase _role = null;
        /// <summary>
        /// Field 2 is a nested message: a role whose own encoding is 10 bytes is written as tag
        /// 0x12, length 0x0A, then those 10 bytes. A message decoded without field 2 leaves role
        /// null, so readers must check for null before using it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("role", Order = 2)]
        public PBRoleBase role
        {
            get { return _role; }
            // Stores the caller's reference rather than a copy, so later changes to that
            // PBRoleBase object appear in the next serialization of this message.
            set { _role = value; }
        }
    }
    
    /// <summary>
    /// Names the departing member only by role_id instead of a full role payload. Both fields are
    /// varints, so an encoded message is at most 12 bytes: two one-byte tags plus up to five value
    /// bytes for each uint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamRemoveMemberSync")]
    [XmlType(TypeName="PBTeamRemoveMemberSync")]
    public class PBTeamRemoveMemberSync : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each instance has its own extension store, so unknown fields read into one message never
        /// leak into another.
        /// </summary>
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _team_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("team_id")]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private uint _role_id;
        /// <summary>
        /// A role_id of 0 is omitted on encode and reads back as 0, the same result as when the
        /// field is absent entirely.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
    }
    
    /// <summary>
    /// Has the same wire layout as PBTeamAddMemberSync, with uint field 1 and role submessage field
    /// 2. The encoded bytes alone therefore cannot show which of the two types was sent; only the
    /// type the receiver decodes into decides.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamAddApplicantSync")]
    [XmlType(TypeName="PBTeamAddApplicantSync")]
    public class PBTeamAddApplicantSync : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _team_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("team_id")]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private PBRoleBase _role = null;
        /// <summary>
        /// Field 2 keeps the same number and nested form as the role in PBTeamAddMemberSync.
        /// Renumbering it here alone would make the two contracts diverge.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("role", Order = 2)]
        public PBRoleBase role
        {
            get { return _role; }
            set { _role = value; }
        }
    }
    
    /// <summary>
    /// Byte-for-byte the same layout as PBTeamRemoveMemberSync: field 2 carries applicant_id here
    /// where that class carries role_id.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamRemoveApplicantSync")]
    [XmlType(TypeName="PBTeamRemoveApplicantSync")]
    public class PBTeamRemoveApplicantSync : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _team_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("team_id")]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private uint _applicant_id;
        /// <summary>
        /// Like the other ids in this file, 0 is the default: it is omitted on the wire and in XML,
        /// and it reads back as 0 when the field is missing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"applicant_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("applicant_id")]
        public uint applicant_id
        {
            get { return _applicant_id; }
            set { _applicant_id = value; }
        }
    }
    
    /// <summary>
    /// PBTeamRoleEnterSceneSync and PBTeamRoleLeaveSceneSync below share this layout. Their payload
    /// is named role_base in both the contract and XML, unlike role in the add classes, so XML
    /// documents for the two groups are not interchangeable even though their binary layouts match.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamRoleBaseSync")]
    [XmlType(TypeName="PBTeamRoleBaseSync")]
    public class PBTeamRoleBaseSync : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _team_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("team_id")]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private PBRoleBase _role_base = null;
        /// <summary>
        /// In XML, team_id becomes an attribute of the message element while role_base becomes a
        /// child element. Order = 2 fixes that child's position for XmlSerializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("role_base", Order = 2)]
        public PBRoleBase role_base
        {
            get { return _role_base; }
            set { _role_base = value; }
        }
    }
    
    /// <summary>
    /// Same fields, numbers and formats as PBTeamRoleBaseSync, so any change to the role_base field
    /// number must be made consistently across these three classes to keep them aligned.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamRoleEnterSceneSync")]
    [XmlType(TypeName="PBTeamRoleEnterSceneSync")]
    public class PBTeamRoleEnterSceneSync : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _team_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("team_id")]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private PBRoleBase _role_base = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("role_base", Order = 2)]
        public PBRoleBase role_base
        {
            get { return _role_base; }
            set { _role_base = value; }
        }
    }
    
    /// <summary>
    /// Third class with the team_id plus role_base layout. A role_base left null is simply absent
    /// from the encoded output.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamRoleLeaveSceneSync")]
    [XmlType(TypeName="PBTeamRoleLeaveSceneSync")]
    public class PBTeamRoleLeaveSceneSync : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _team_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("team_id")]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private PBRoleBase _role_base = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("role_base", Order = 2)]
        public PBRoleBase role_base
        {
            get { return _role_base; }
            set { _role_base = value; }
        }
    }
    
    /// <summary>
    /// Identifies two roles by id, role_id in field 1 and member_id in field 2. Unlike the sync
    /// messages, it carries no team_id field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamKickRequire")]
    [XmlType(TypeName="PBTeamKickRequire")]
    public class PBTeamKickRequire : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _role_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private uint _member_id;
        /// <summary>
        /// Both ids are plain uints, so swapping the ProtoMember numbers 1 and 2 would silently
        /// swap the two roles for any peer using the current numbers, with no decode error.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"member_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("member_id")]
        public uint member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }
    }
    
    /// <summary>
    /// Carries only two uint ids, inviter in field 1 and invitee in field 2. Encoding a default
    /// instance produces zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamInviteRequire")]
    [XmlType(TypeName="PBTeamInviteRequire")]
    public class PBTeamInviteRequire : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _inviter;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inviter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("inviter")]
        public uint inviter
        {
            get { return _inviter; }
            set { _inviter = value; }
        }
        private uint _invitee;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"invitee", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("invitee")]
        public uint invitee
        {
            get { return _invitee; }
            set { _invitee = value; }
        }
    }
    
    /// <summary>
    /// Adds leader_id, inviter_id and invitee_id as fields 1 to 3 to an answer enum in field 4. It
    /// is the only message here with four fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamInviteExamRequire")]
    [XmlType(TypeName="PBTeamInviteExamRequire")]
    public class PBTeamInviteExamRequire : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _leader_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leader_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("leader_id")]
        public uint leader_id
        {
            get { return _leader_id; }
            set { _leader_id = value; }
        }
        private uint _inviter_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inviter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("inviter_id")]
        public uint inviter_id
        {
            get { return _inviter_id; }
            set { _inviter_id = value; }
        }
        private uint _invitee_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"invitee_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("invitee_id")]
        public uint invitee_id
        {
            get { return _invitee_id; }
            set { _invitee_id = value; }
        }
        /// <summary>
        /// _answer is initialised to enPBTeamAnswerType_Agree, and DefaultValue matches it. An
        /// Agree answer is therefore never written, and a decoded message without field 4 reads
        /// back as Agree; only other answers take space on the wire.
        /// </summary>
        private PBTeamAnswerType _answer = PBTeamAnswerType.enPBTeamAnswerType_Agree;
        /// <summary>
        /// TwosComplement on an enum writes its numeric value as a varint with tag byte 0x20 for
        /// field 4. In XML, the enum member name goes into the answer attribute.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"answer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(PBTeamAnswerType.enPBTeamAnswerType_Agree)]
        [XmlAttribute("answer")]
        public PBTeamAnswerType answer
        {
            get { return _answer; }
            set { _answer = value; }
        }
    }
    
    /// <summary>
    /// Here answer is field 3, not field 4 as in PBTeamInviteExamRequire, so the same answer value
    /// lands at different tags in the two messages. The same Agree-is-default rule applies.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamInviteResponse")]
    [XmlType(TypeName="PBTeamInviteResponse")]
    public class PBTeamInviteResponse : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _role_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("team_id")]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
        private PBTeamAnswerType _answer = PBTeamAnswerType.enPBTeamAnswerType_Agree;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"answer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(PBTeamAnswerType.enPBTeamAnswerType_Agree)]
        [XmlAttribute("answer")]
        public PBTeamAnswerType answer
        {
            get { return _answer; }
            set { _answer = value; }
        }
    }
    
    /// <summary>
    /// Three uint ids in fields 1 to 3. Any of them left at 0 is omitted and reads back as 0, so a
    /// team_id of 0 looks the same as one that was never set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamApplyRequire")]
    [XmlType(TypeName="PBTeamApplyRequire")]
    public class PBTeamApplyRequire : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _role_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private uint _target_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("target_id")]
        public uint target_id
        {
            get { return _target_id; }
            set { _target_id = value; }
        }
        private uint _team_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("team_id")]
        public uint team_id
        {
            get { return _team_id; }
            set { _team_id = value; }
        }
    }
    
    /// <summary>
    /// Same answer handling as the invite messages: Agree is the initial and default value, so only
    /// a non-Agree answer is encoded, as field 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamApplyAnswerRequire")]
    [XmlType(TypeName="PBTeamApplyAnswerRequire")]
    public class PBTeamApplyAnswerRequire : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _role_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private uint _applicant_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"applicant_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("applicant_id")]
        public uint applicant_id
        {
            get { return _applicant_id; }
            set { _applicant_id = value; }
        }
        /// <summary>
        /// Uses the same initialiser and DefaultValue pair as the other answer fields. Changing one
        /// without the other would make an Agree answer either get written or stop reading back as
        /// Agree.
        /// </summary>
        private PBTeamAnswerType _answer = PBTeamAnswerType.enPBTeamAnswerType_Agree;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"answer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(PBTeamAnswerType.enPBTeamAnswerType_Agree)]
        [XmlAttribute("answer")]
        public PBTeamAnswerType answer
        {
            get { return _answer; }
            set { _answer = value; }
        }
    }
    
    /// <summary>
    /// A single role_id. A default instance encodes to zero bytes, and decoding zero bytes yields
    /// role_id 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamLeaveTeamDungeon")]
    [XmlType(TypeName="PBTeamLeaveTeamDungeon")]
    public class PBTeamLeaveTeamDungeon : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _role_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
    }
    
    /// <summary>
    /// Pairs a session_id in field 1 with a role_id in field 2. Both are varints, so the encoded
    /// size is at most 12 bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamSessionLeaveRequire")]
    [XmlType(TypeName="PBTeamSessionLeaveRequire")]
    public class PBTeamSessionLeaveRequire : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _session_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("session_id")]
        public uint session_id
        {
            get { return _session_id; }
            set { _session_id = value; }
        }
        private uint _role_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
    }
    
    /// <summary>
    /// Field 1 has the same number and type as session_id in PBTeamSessionLeaveRequire, so the
    /// session value appears at the same tag in both messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamSessionLeaveResponse")]
    [XmlType(TypeName="PBTeamSessionLeaveResponse")]
    public class PBTeamSessionLeaveResponse : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _session_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("session_id")]
        public uint session_id
        {
            get { return _session_id; }
            set { _session_id = value; }
        }
        /// <summary>
        /// A ret_code of 0 is omitted and reads back as 0, so a missing field and an explicit 0
        /// give the same result.
        /// </summary>
        private uint _ret_code;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("ret_code")]
        public uint ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
    }
    
    /// <summary>
    /// Wraps a PBMsgCharInfoResquest as field 2 next to role_id. The nested message is encoded as
    /// its own length-prefixed block, so this class neither reads nor checks its contents.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGateCharInfoRequest")]
    [XmlType(TypeName="PBGateCharInfoRequest")]
    public class PBGateCharInfoRequest : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _role_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// Stays null unless assigned, and a null request is simply not written. Receivers must
        /// therefore handle a request that decodes as null.
        /// </summary>
        private PBMsgCharInfoResquest _request = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"request", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("request", Order = 2)]
        public PBMsgCharInfoResquest request
        {
            get { return _request; }
            set { _request = value; }
        }
    }
    
    /// <summary>
    /// Mirrors PBGateCharInfoRequest, with role_id in field 1 and a nested PBMsgCharInfoResponse in
    /// field 2 instead of the request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGateCharInfoResponse")]
    [XmlType(TypeName="PBGateCharInfoResponse")]
    public class PBGateCharInfoResponse : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        private uint _role_id;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("role_id")]
        public uint role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        /// <summary>
        /// Null when field 2 is absent on decode, so readers must check it before use.
        /// </summary>
        private PBMsgCharInfoResponse _response = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("response", Order = 2)]
        public PBMsgCharInfoResponse response
        {
            get { return _response; }
            set { _response = value; }
        }
    }
    
    /// <summary>
    /// The only class here with a repeated field: it carries a list of PBTeam entries as field 1
    /// and no scalar members.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBTeamSync")]
    [XmlType(TypeName="PBTeamSync")]
    public class PBTeamSync : global::ProtoBuf.IExtensible
    {
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Starts as an empty list so callers can Add without a null check. protobuf-net appends
        /// decoded items to the existing list, so decoding into a reused instance adds to the teams
        /// it already holds.
        /// </summary>
        private List<PBTeam> _team = new List<PBTeam>();
        /// <summary>
        /// A repeated message field: each PBTeam is written as its own field-1 record, so three
        /// teams produce three length-delimited records and an empty list writes nothing. In XML,
        /// each team becomes a separate team element.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("team", Order = 1)]
        public List<PBTeam> team
        {
            get { return _team; }
            // Assignment replaces the list reference outright: a list passed in is shared with the
            // caller, and assigning null leaves team null for any code that reads it.
            set { _team = value; }
        }
    }

} // namespace 
