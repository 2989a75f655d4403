/*
 * Turns one serialized pet record into a pet sheet. Serial fills m2Pet from a MemStream and calls
 * AfterSerial. BuildSheet reads m2Pet, so it needs Serial first; it caches texture names,
 * per-ground effects and bone names. BuildSheet clears no section of m2Pet, so the quality,
 * property and skill getters read the record live and fall back to 0 or an empty string when
 * PetQuality, BattleProperty or PetSkill is missing.
 */
using System;
using System.Collections.Generic;
using ZenraLix;

namespace BellaZo
{
    public class PetSheet : EntitySheet
    {
        /// <summary>
        /// Always four entries after BuildSheet, set to empty strings when EntityClient is missing.
        /// </summary>
        string[] _textureName;
        string _StaticFx;
        /// <summary>
        /// One effect-name list per ground ID from 0 to 18; a null slot means no effects were
        /// recorded for that ground.
        /// </summary>
        List<String>[] _PetStaticFxList = new List<String>[19];
        Dictionary<int, int> _ProtectIntervel = new Dictionary<int, int>();
        /// <summary>
        /// Filled under the same condition as _ProtectIntervel, so both share keys, and the first
        /// GroundFx entry for a ground sets both values.
        /// </summary>
        Dictionary<int, uint> _EventControl = new Dictionary<int, uint>();
        DfnPet m2Pet = new DfnPet();
        /// <summary>
        /// Bone names indexed by the int value of Common.EStickBone; null without a Localisation
        /// section.
        /// </summary>
        List<string> _BodyToBone;

        /// <summary>
        /// Reads the record before AfterSerial and returns true in every case.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2Pet.Serial(ref memStream);

            AfterSerial();

            return true;
        }

        /// <summary>
        /// Derives cached values from m2Pet without clearing any of its sections, so the getters
        /// below can still read the record after building.
        /// </summary>
        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_Pet;

            _textureName = new string[4];
            if (m2Pet.EntityClient != null)
            {
                _textureName[0] = m2Pet.EntityClient.TextureName;
                _textureName[1] = m2Pet.EntityClient.SecondTexture;
                _textureName[2] = m2Pet.EntityClient.ThirdTexture;
                _textureName[3] = m2Pet.EntityClient.ForthTexture;
            }
            else 
            {
                _textureName[0] = string.Empty;
                _textureName[1] = string.Empty;
                _textureName[2] = string.Empty;
                _textureName[3] = string.Empty;
            }
            // The static effect comes from the pet record itself rather than from a nested display
            // section.
            _StaticFx = m2Pet.Fx;
            if (m2Pet.GroundFx != null)
            {
                int tableLen = m2Pet.GroundFx.Length;
                int index = 0;
                for (int i = 0; i < tableLen; ++i)
                {
                    // Null entries in GroundFx are skipped, so a gap in the array does not stop
                    // the loop.
                    if (null == m2Pet.GroundFx[i])
                    {
                        continue;
                    }
                    index = m2Pet.GroundFx[i].GroundID;
                    // Entries with ground ID 19 or more are dropped; within range a repeated
                    // effect name is stored once, and later entries never replace the first
                    // interval or event control for that ground.
                    if (index < 19)
                    {
                        if (_PetStaticFxList[index] == null)
                        {
                            _PetStaticFxList[index] = new List<string>();
                        }
                        if (_PetStaticFxList[index].Contains(m2Pet.GroundFx[i].FxName) == false)
                        {
                            _PetStaticFxList[index].Add(m2Pet.GroundFx[i].FxName);
                        }
                        if (!_ProtectIntervel.ContainsKey(index))
                        {
                            _ProtectIntervel.Add(index, m2Pet.GroundFx[i].ProtectIntervel);
                        }
                        if (!_EventControl.ContainsKey(index))
                        {
                            _EventControl.Add(index, m2Pet.GroundFx[i].EventControl);
                        }
                    }
                }
            }
            if (m2Pet.Localisation != null)
            {
                // The order must match the Common.EStickBone values that GetBoneName casts to an
                // index; the trailing empty entry brings the count to 16.
                _BodyToBone = new List<string>();
                _BodyToBone.Add(m2Pet.Localisation.Head);
                _BodyToBone.Add(m2Pet.Localisation.Chest);
                _BodyToBone.Add(m2Pet.Localisation.LeftHand);
                _BodyToBone.Add(m2Pet.Localisation.RightHand);
                _BodyToBone.Add(m2Pet.Localisation.LeftArm);
                _BodyToBone.Add(m2Pet.Localisation.RightArm);
                _BodyToBone.Add(m2Pet.Localisation.LeftLeg);
                _BodyToBone.Add(m2Pet.Localisation.RightLeg);
                _BodyToBone.Add(m2Pet.Localisation.LeftFoot);
                _BodyToBone.Add(m2Pet.Localisation.RightFoot);
                _BodyToBone.Add(m2Pet.Localisation.LeftHorn);
                _BodyToBone.Add(m2Pet.Localisation.RightHorn);
                _BodyToBone.Add(m2Pet.Localisation.LeftEye);
                _BodyToBone.Add(m2Pet.Localisation.RightEye);
                _BodyToBone.Add(m2Pet.Localisation.Tail);
                _BodyToBone.Add(string.Empty);
            }
            return true;
        }
        public int mLifeTime 
        { 
            get 
            {
                // Passes the record's LifeTime through with no fallback.
                return m2Pet.LifeTime;
            } 
        }


        /// <summary>
        /// Both pass the record's values through with no empty-string fallback, unlike the
        /// EntityClient getters below.
        /// </summary>
        public string mShowName { get { return m2Pet.PetName; } }
        public string mPetLootSrc { get { return m2Pet.PetLootSrc; } }

        public string mMeshName
        {
            get
            {
                if (m2Pet.EntityClient == null)
                {
                    return string.Empty;
                }
                else return m2Pet.EntityClient.MeshName;
            }
        }

        public string mAssetPath
        {
            get
            {
                if (m2Pet.EntityClient == null)
                {
                    return string.Empty;
                }
                else return m2Pet.EntityClient.AssetPath;
            }
        }

        public string mAnimConfig
        {
            get
            {
                if (m2Pet.EntityClient == null)
                {
                    return string.Empty;
                }
                else return m2Pet.EntityClient.AnimConfig;
            }
        }

        /// <summary>
        /// Never null once BuildSheet has run, because the array is always allocated there; the
        /// array itself is returned, so edits by callers reach the sheet.
        /// </summary>
        public string[] mColorName
        {
            get { return _textureName; }
        }
        /// <summary>
        /// Both convert the record's double values to float with no fallback for missing data.
        /// </summary>
        public float mNameHeight { get { return (float)m2Pet.NamePosZNormal; } }
        public float mScale { get { return (float)m2Pet.Scale; } }
        public string mHeadIcon { 
            get 
            {
                if (null == m2Pet.EntityClient)
                {
                    return string.Empty;
                }
                else return m2Pet.EntityClient.HeadIcon; 
            } 
        }

        public string mHalfAtals { 
            get
            {
                if (null == m2Pet.EntityClient)
                {
                    return string.Empty;
                }
                else return m2Pet.EntityClient.HalfAtlas;
            }
        }
        public string mHalfIcon
        { 
            get
            {
                if (null == m2Pet.EntityClient)
                {
                    return string.Empty;
                }
                else return m2Pet.EntityClient.HalfIcon;
            }
        }

        public string mStaticFx
        {
            get
            {
                return _StaticFx;
            }
        }

        public uint mProfessionID 
        {
            get
            {
                // Passes the record's ProfessionID through unchanged.
                return m2Pet.ProfessionID;
            }
        }

        /// <summary>
        /// Returns the stored list itself, or null for a ground with no effects or a value of 19 or
        /// more.
        /// </summary>
        public List<String> GetStaticEffect(Common.TCharacterStaticFXType type)
        {
            if ((int)type < 19)
            {
                return _PetStaticFxList[(int)type];
            }
            return null;
        }

        /// <summary>
        /// Widens the stored int to float and returns 0 when the ground has no entry.
        /// </summary>
        public float GetProtectIntervel(Common.TCharacterStaticFXType type)
        {
            if ((int)type < 19 && _ProtectIntervel != null && _ProtectIntervel.ContainsKey((int)type))
            {
                return _ProtectIntervel[(int)type];
            }
            return 0;
        }

        /// <summary>
        /// Returns the event control stored for this ground, or 0 when none was recorded.
        /// </summary>
        public uint GetEventControl(Common.TCharacterStaticFXType type)
        {
            if ((int)type < 19 && _EventControl != null && _ProtectIntervel.ContainsKey((int)type))
            {
                return _EventControl[(int)type];
            }
            return 0;
        }
        #region 宠蛋孵化成长品质配置等级

        /// <summary>
        /// 宠物成长等级
        /// </summary>
        public uint PetGrade
        {
            get
            {
                // Every PetQuality getter in this region returns 0 or an empty string when
                // PetQuality is missing.
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.Grade;
            }
        }

        /// <summary>
        /// 宠物品质下个等级
        /// </summary>
        public string PetNextGrade
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? String.Empty : m2Pet.PetQuality.NextGrade;
            }
        }

        /// <summary>
        /// 宠物品阶
        /// </summary>
        public uint PetClass
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.Class;
            }
        }


        /// <summary>
        /// 宠物品阶下个ID
        /// </summary>
        public string PetNextClassID
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? String.Empty : m2Pet.PetQuality.NextClassID;
            }
        }


        /// <summary>
        /// 宠物品阶消耗数量
        /// </summary>
        public int PetCount
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.Count;
            }
        }


        /// <summary>
        /// 宠物品阶最小等级
        /// </summary>
        public int PetClassUpMinLevel
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.ClassUpMinLevel;
            }
        }

        /// <summary>
        /// 宠物要升级到下一阶品质需要消耗的成长果实数
        /// <remarks> 1表示绿色等级消耗成长果个数</remarks>
        /// </summary>
        public int PetQualityCost1
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.QualityCost1;
            }
        }

        /// <summary>
        /// 宠物要升级到下一阶品质需要消耗的成长果实数
        ///  1表示绿色等级消耗成长果个数
        /// </summary>
        public int PetQualityCost2
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.QualityCost2;
            }
        }

        /// <summary>
        /// 宠物要升级到下一阶品质需要消耗的屠魔帐数
        /// </summary>
        public int PetQualityCostMoney
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.QualityCostMoney;
            }
        }


        /// <summary>
        /// 宠物重生需要消耗果实的类型
        /// </summary>
        public string RenaCostItem
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? String.Empty : m2Pet.PetQuality.RenaCostItem;
            }
        }


        /// <summary>
        /// 宠物重生需要消耗果的个数
        /// </summary>
        public int RenaCostNum
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.RenaCostNum;
            }
        }


        /// <summary>
        /// 宠物重生需要消耗屠魔帐数
        /// </summary>
        public int RenaCostMoney
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.RenaCostMoney;
            }
        }


        /// <summary>
        /// 宠物成长需要消耗果的个数
        /// </summary>
        public int GrowCostNum
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.GrowCostNum;
            }
        }


        /// <summary>
        /// 宠物成长需要消耗屠魔帐数
        /// </summary>
        public int GrowCostMoney
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 : m2Pet.PetQuality.GrowCostMoney;
            }
        }

        /// <summary>
        /// 宠物升级需要果的个数
        /// </summary>
        public int DelGetNum
        {
            get
            {
                return (m2Pet == null || m2Pet.PetQuality == null) ? 0 :  0;
            }
        }
        #endregion
        #region 宠物属性
        /// <summary>
        /// 宠物属性
        /// </summary>
        public DfnPetBaseProperty[] BaseProperty
        {
            get
            {
                // Returns the record's array itself, so callers share it with the sheet.
                return m2Pet == null ?  null :  m2Pet.BaseProperty;
            }
        }

        /// <summary>
        ///  战斗属性
        /// </summary>
        public DfnPetBattleProperty BattleProperty
        {
            get
            {
                return m2Pet == null ? null : m2Pet.BattleProperty;
            }
        }

        /// <summary>
        /// 技能数量
        /// </summary>
        public int SkillNum
        {
            get
            {
                // Taken from PetSkill.SkillMax, or 0 without a PetSkill section.
                return (m2Pet == null || m2Pet.PetSkill == null)? 0 : m2Pet.PetSkill.SkillMax;
            }
        }

        /// <summary>
        /// 激活等级
        /// </summary>
        public int ActiveLevel
        {
            get
            {
                return m2Pet == null ? 0 : m2Pet.ActiveLevel;
            }
        }

        /// <summary>
        /// 属性增长ID
        /// </summary>
        public string GrowID
        {
            get
            {
                // GrowID, MinGrow and MaxGrow fall back to an empty string or 0 when
                // BattleProperty is missing.
                return (m2Pet == null || m2Pet.BattleProperty == null) ? String.Empty : m2Pet.BattleProperty.GrowID;
            }
        }

        /// <summary>
        /// 成长最小系数
        /// </summary>
        public int MinGrow
        {
            get
            {
                return (m2Pet == null || m2Pet.BattleProperty == null) ? 0 : m2Pet.BattleProperty.MinGrow;
            }
        }

        /// <summary>
        /// 成长最大系数
        /// </summary>
        public int MaxGrow
        {
            get
            {
                return (m2Pet == null || m2Pet.BattleProperty == null) ? 0 : m2Pet.BattleProperty.MaxGrow;
            }
        }
        /// <summary>
        ///  第一个技能位开放的宠物等级限制
        /// </summary>
        public int SpSkill1
        {
            get
            {
                // SpSkill1, SpSkill2 and SkillLibrary fall back to 0 or an empty string when
                // PetSkill is missing.
                return (m2Pet == null || m2Pet.PetSkill == null) ? 0 : m2Pet.PetSkill.SpSkill1;
            }
        }


        /// <summary>
        /// 第二个技能位开放的宠物等级限制
        /// </summary>
        public int SpSkill2
        {
            get
            {
                return (m2Pet == null || m2Pet.PetSkill == null) ? 0 : m2Pet.PetSkill.SpSkill2;
            }
        }
        /// <summary>
        /// 可用技能库
        /// </summary>
        public String SkillLibrary
        {
            get
            {
                return (m2Pet == null || m2Pet.PetSkill == null) ? String.Empty : m2Pet.PetSkill.SkillLibrary;
            }
        }
        #endregion

        /// <summary>
        /// Returns the stored name when the enum value indexes into _BodyToBone, even if it is
        /// empty. "Bip000" is used for FootBip only when the list is missing or too short, and any
        /// other bone then gets an empty string.
        /// </summary>
        public string GetBoneName(Common.EStickBone logicBone)
        {
            if (null != _BodyToBone && _BodyToBone.Count > (int)logicBone)
            {
                return _BodyToBone[(int)logicBone];
            }
            if (logicBone == Common.EStickBone.FootBip)
            {
                return "Bip000";
            }
            return String.Empty;
        }

    }
}
