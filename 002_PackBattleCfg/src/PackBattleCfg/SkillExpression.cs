/*
 * Describes how a skill is shown: projectile mode, effect IDs, direction, speeds, movement rules,
 * attachment points, and ghost and totem settings. It is read from a horizontal XML node, a single
 * element whose attributes hold every setting, and written to a binary stream in a fixed order
 * that a reader must mirror. Missing attributes come back from GetAttribute as empty strings, so
 * string fields end up empty rather than null and numbers take the defaults given to the parsers.
 * Two effect slots are read from attributes with a numeric suffix and written interleaved per
 * slot.
 */
using System.Xml;
using System.IO;


namespace PackBattleCfg
{
    public class SkillExpression : ConfigData
    {
        /// <summary>
        /// Number of projectile and hit effect slots. Attribute names use the suffixes 0 to
        /// MaxSkillActionCnt - 1, so ProjectileFX0 and ProjectileFX1 with the value 2, and
        /// WriteFile always writes this many slots.
        /// </summary>
        private const int MaxSkillActionCnt = 2;

        /// <summary>
        /// 投掷模式:0,没有弹道;1,有弹道;2,召唤物;16,triggered-series攻击,存在一张A地图，可以跨多个大的地块，segment轨迹存档；
        /// 18,inter-mediate-persistent-enity-seriex，一个跨大区域的实体，比如和12作用类似，只是服务器上没有轨迹记录；
        /// 96,投掷三角函数弹道；100,投掷抛物线弹道
        /// </summary>
        public int m_ProjectileMode;

        /// <summary>
        /// 仅仅主要目标会播放被击动作
        /// </summary>
        public bool m_bOnlyPlayForMainTarget;

        private int m_UseSkillFxID; //释放技能期间特效

        private int m_LoopFxID;  //附在身上的特效

        private int m_EndFxID; //附在身上的特效

        /// <summary>
        /// Indexed by slot, with the matching hit effect and delay at the same index in the two
        /// arrays below.
        /// </summary>
        private int[] m_ProjectileFxID;  //投掷物特效

        private int[] m_HitFxID; //击中特效

        public float[] m_fProjectileDelay;  //投掷物延迟时间(范围生效的弹道可能会有延迟, 单体、角色的技能无需延迟)

        /// <summary>
        /// 是否播放HitTarget动画
        /// </summary>
        public bool m_bPlayHitAnim;

        /// <summary>
        /// 弹道是否在目标处生成一个Fx让其自然消亡
        /// </summary>
        public bool m_bLetProjectileStickedOnTarget;

        /// <summary>
        /// 施法方向类型: 0 面朝选中的目标; 1 向选中点施放; 2 遵循摇杆方向
        /// </summary>
        public int m_DirectType;

        /// <summary>
        /// 方向类型为1时可以设置一个点,如果点是0,那么使用目标位置
        /// </summary>
        public string m_DirectPoint;

        /// <summary>
        /// 弹道速度
        /// </summary>
        public float m_fProjectileSpeed;

        /// <summary>
        /// 弹道最大高度
        /// </summary>
        public float m_fParabolaHeight;

        /// <summary>
        /// 投掷物大小
        /// </summary>
        private string m_sWeaponParam;

        /// <summary>
        /// 特效删除(延迟)时间
        /// </summary>
        public float m_fDeleteDelay;

        /// <summary>
        /// 动画命中次数
        /// </summary>
        public int m_nHitCount;

        /// <summary>
        /// Read from the ChargeSpeed attribute, default 0, and written as an 8-byte double.
        /// </summary>
        public float m_fChargeSpd;

        /// <summary>
        /// 动画的击退速度
        /// </summary>
        public float m_fHitBackSpd;

        /// <summary>
        /// Kept as the raw attribute text; an absent attribute gives an empty string.
        /// </summary>
        public string m_SkillNameText;

        /// <summary>
        /// 2 可移动、0 不可移动、3 开始状态时可开启移动，但对方会被击飞 1 后段不能移动 0001 前段不能移动.
        /// </summary>
        public int m_AllowMoveType;

        /// <summary>
        /// Filled from the WalkFront attribute and written unchanged as a string.
        /// </summary>
        private string m_sWalfFrontInfo;

        /// <summary>
        /// 目标被击飞后启始高度
        /// </summary>
        public float m_fHitFlyStartHeight;

        /// <summary>
        /// The caster and aiming attachment settings are raw strings from the CastStick and
        /// AimingStick attributes, and they are written caster first.
        /// </summary>
        private string m_sCasterStickMode;

        private string m_sCasterStickBone;  //施法者粘连骨骼

        private string m_sCasterStickOffset;  //施法者粘连偏移

        private string m_sAimingStickMode; //瞄准粘连方式

        private string m_sAimingStickBone; //瞄准粘连骨骼

        private string m_sAimingStickOffset; //瞄准粘连偏移

        /// <summary>
        /// Defaults to 135 when GhostFlyAnimState is missing or not an integer.
        /// </summary>
        public int m_GhostFlyAnimState;

        public string m_GhostAttackState;

        /// <summary>
        /// Read from the GhostHitDelay attribute.
        /// </summary>
        public float m_fGhostAttackDelay;

        /// <summary>
        /// Defaults to 0.5 when absent. In the output it comes before m_fGhostAttackDelay, unlike
        /// the declaration order.
        /// </summary>
        public float m_fGhostAndTargetDistance;

        /// <summary>
        /// The four totem and warning IDs come from the totem_skill_show_id, totem_show_id,
        /// totem_warning_info and self_warning_info attributes, and each defaults to 0.
        /// </summary>
        private int m_nTotemSkillShowID;

        private int m_nTotemShowID;

        private int m_nTotemPreWarnningDataID;

        private int m_nPreWarnningDataID;

        public override void InitWithHorizontalXmlNode(System.Xml.XmlNode xmlNode)
        {
            // A node that is not an element, including null, leaves every field unchanged. The
            // three slot arrays then stay null on a new instance, and WriteFile writes zeros for
            // them.
            XmlElement element = xmlNode as XmlElement;
            if (element == null)
            {
                return;
            }

            // GetAttribute returns an empty string for a missing ID, so the ID becomes 0.
            string tempValue = element.GetAttribute("ID");
            m_nID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = element.GetAttribute("ProjectileMode");
            this.m_ProjectileMode = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = element.GetAttribute("OnlyPlayForMainTarget");
            this.m_bOnlyPlayForMainTarget = BattleCfgAssist.GetBooleanByString(tempValue, false);
            tempValue = element.GetAttribute("UseSkillFX");
            this.m_UseSkillFxID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = element.GetAttribute("LoopFX");
            this.m_LoopFxID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = element.GetAttribute("EndFX");
            this.m_EndFxID = BattleCfgAssist.GetIntByString(tempValue, 0);
            // The arrays are created on every call, so reading a second node replaces the earlier
            // slot values.
            m_ProjectileFxID = new int[MaxSkillActionCnt];
            m_HitFxID = new int[MaxSkillActionCnt];
            m_fProjectileDelay = new float[MaxSkillActionCnt];

            // With MaxSkillActionCnt at 2 this reads ProjectileFX0, HitFX0 and ProjectileDelay0,
            // then the same three names ending in 1. A missing attribute gives 0.
            for (int index = 0; index < MaxSkillActionCnt; ++index)
            {
                tempValue = element.GetAttribute("ProjectileFX" + index.ToString());
                m_ProjectileFxID[index] = BattleCfgAssist.GetIntByString(tempValue, 0);

                tempValue = element.GetAttribute("HitFX" + index.ToString());
                m_HitFxID[index] = BattleCfgAssist.GetIntByString(tempValue, 0);

                tempValue = element.GetAttribute("ProjectileDelay" + index.ToString());
                m_fProjectileDelay[index] = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            }

            tempValue = element.GetAttribute("PlayHitAnim");
            this.m_bPlayHitAnim = BattleCfgAssist.GetBooleanByString(tempValue, false);
            tempValue = element.GetAttribute("LetProjectileStickedOnTarget");
            this.m_bLetProjectileStickedOnTarget = BattleCfgAssist.GetBooleanByString(tempValue, false);
            tempValue = element.GetAttribute("DirectType");
            // Without a DirectType attribute the default is 2, not 0.
            this.m_DirectType = BattleCfgAssist.GetIntByString(tempValue, 2);
            this.m_DirectPoint = element.GetAttribute("DirectPoint");
            tempValue = element.GetAttribute("ProjectileSpeed");
            this.m_fProjectileSpeed = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = element.GetAttribute("ParabolaHeight");
            this.m_fParabolaHeight = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = element.GetAttribute("FlyFXDeleteDelay");
            this.m_fDeleteDelay = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = element.GetAttribute("HitCount");
            this.m_nHitCount = BattleCfgAssist.GetIntByString(tempValue, 0);
            this.m_sWeaponParam = element.GetAttribute("WeaponEffectParam");
            tempValue = element.GetAttribute("ChargeSpeed");
            this.m_fChargeSpd = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = element.GetAttribute("HitBackSpeed");
            this.m_fHitBackSpd = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            this.m_SkillNameText = element.GetAttribute("SkillNameText");
            tempValue = element.GetAttribute("AllowMoveType");
            this.m_AllowMoveType = BattleCfgAssist.GetIntByString(tempValue,0);
            this.m_sWalfFrontInfo = element.GetAttribute("WalkFront");
            tempValue = element.GetAttribute("HitFlyStartHeight");
            this.m_fHitFlyStartHeight = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            this.m_sCasterStickMode = element.GetAttribute("CastStickMode");
            this.m_sCasterStickBone = element.GetAttribute("CastStickBone");
            this.m_sCasterStickOffset = element.GetAttribute("CastStickOffestPos");
            this.m_sAimingStickMode = element.GetAttribute("AimingStickMode");
            this.m_sAimingStickBone = element.GetAttribute("AimingStickBone");
            this.m_sAimingStickOffset = element.GetAttribute("AimingStickOffestPos");
            tempValue = element.GetAttribute("GhostFlyAnimState");
            this.m_GhostFlyAnimState = BattleCfgAssist.GetIntByString(tempValue, 135);
            m_GhostAttackState = element.GetAttribute("GhostAttackAnimState");
            tempValue = element.GetAttribute("GhostAndTargetDistance");
            this.m_fGhostAndTargetDistance = BattleCfgAssist.GetFloatByString(tempValue, 0.5f);
            tempValue = element.GetAttribute("GhostHitDelay");
            this.m_fGhostAttackDelay = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = element.GetAttribute("totem_skill_show_id");
            this.m_nTotemSkillShowID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = element.GetAttribute("totem_show_id");
            this.m_nTotemShowID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = element.GetAttribute("totem_warning_info");
            this.m_nTotemPreWarnningDataID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = element.GetAttribute("self_warning_info");
            this.m_nPreWarnningDataID = BattleCfgAssist.GetIntByString(tempValue, 0);
        }

        /// <summary>
        /// The output order here defines the binary layout, so adding or moving a field means the
        /// reader must change in step. Every int is 4 bytes, every float 8 bytes as a double, every
        /// bool 1 byte, and every string a 4-byte length plus its UTF-8 bytes.
        /// </summary>
        public override void WriteFile(FileStream fs, ref int length)
        {
            if (fs == null)
            {
                return;
            }
            // The record starts with the ID, the projectile mode, one flag and three effect IDs,
            // which is 4 + 4 + 1 + 12 = 21 bytes before the slot block.
            BattleCfgAssist.WriteInt(fs, m_nID, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_ProjectileMode, ref length);
            BattleCfgAssist.WriteBoolean(fs, this.m_bOnlyPlayForMainTarget, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_UseSkillFxID, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_LoopFxID, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_EndFxID, ref length);

            // Slots are written interleaved as projectile effect, hit effect and delay, for slot 0
            // and then slot 1. That is 16 bytes per slot and 32 in all. An array that is null or
            // not exactly MaxSkillActionCnt long is written as zeros, so the block never changes
            // size.
            for (int index = 0; index < MaxSkillActionCnt; ++index)
            {
                if (this.m_ProjectileFxID == null || this.m_ProjectileFxID.Length != MaxSkillActionCnt)
                {
                    BattleCfgAssist.WriteInt(fs, 0, ref length);
                }
                else
                {
                    BattleCfgAssist.WriteInt(fs, this.m_ProjectileFxID[index], ref length);
                }

                if (this.m_HitFxID == null || this.m_HitFxID.Length != MaxSkillActionCnt)
                {
                    BattleCfgAssist.WriteInt(fs, 0, ref length);
                }
                else
                {
                    BattleCfgAssist.WriteInt(fs, this.m_HitFxID[index], ref length);
                }

                if (this.m_fProjectileDelay == null || this.m_fProjectileDelay.Length != MaxSkillActionCnt)
                {
                    BattleCfgAssist.WriteFloat(fs, 0f, ref length);
                }
                else
                {
                    BattleCfgAssist.WriteFloat(fs, this.m_fProjectileDelay[index], ref length);
                }
            }

            BattleCfgAssist.WriteBoolean(fs, this.m_bPlayHitAnim, ref length);
            BattleCfgAssist.WriteBoolean(fs, this.m_bLetProjectileStickedOnTarget, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_DirectType, ref length);
            BattleCfgAssist.WriteString(fs, m_DirectPoint, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fProjectileSpeed, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fParabolaHeight, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fDeleteDelay, ref length);
            BattleCfgAssist.WriteInt(fs, m_nHitCount, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fChargeSpd, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fHitBackSpd, ref length);
            // m_sWeaponParam is written after the two speeds although it is read before
            // ChargeSpeed; the reader must follow this write order.
            BattleCfgAssist.WriteString(fs, m_sWeaponParam, ref length);
            BattleCfgAssist.WriteString(fs, m_SkillNameText, ref length);
            BattleCfgAssist.WriteInt(fs, m_AllowMoveType, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sWalfFrontInfo, ref length);
            BattleCfgAssist.WriteFloat(fs, m_fHitFlyStartHeight, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sCasterStickMode, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sCasterStickBone, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sCasterStickOffset, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sAimingStickMode, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sAimingStickBone, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sAimingStickOffset, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_GhostFlyAnimState, ref length);
            BattleCfgAssist.WriteString(fs, this.m_GhostAttackState, ref length);
            BattleCfgAssist.WriteFloat(fs,this.m_fGhostAndTargetDistance, ref length);
            BattleCfgAssist.WriteFloat(fs,this.m_fGhostAttackDelay, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_nTotemSkillShowID, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_nTotemShowID, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_nTotemPreWarnningDataID, ref length);
            // After this last ID, a record with every string empty has added 195 bytes to length:
            // 21 before the slots, 32 for the slots and 142 after them.
            BattleCfgAssist.WriteInt(fs,this.m_nPreWarnningDataID,ref length);
        }
    }
}
