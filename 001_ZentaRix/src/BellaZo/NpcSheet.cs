/*
 * Turns one serialized creature record into a read-only NPC sheet. Serial fills m2Creature from a
 * MemStream and then calls AfterSerial. BuildSheet reads m2Creature, so it needs Serial to have
 * run first; it copies display flags, ground effects, bone names, weapons and textures into
 * private fields. It then clears the M3dData, Property and Localisation sections, so getters for
 * those values read the copied fields. Getters for Basics, EntityClient, Collision and
 * MaterialInfo read the record live and fall back to zero, empty, true or 1 when a section is
 * missing.
 */
using System;
using System.Collections.Generic;
using ZenraLix;
using UnityEngine;

namespace BellaZo
{
    public class NpcSheet : EntitySheet
    {
        #region interface of NPC config
        /// <summary>
        /// The raw record, filled by Serial and partly cleared at the end of BuildSheet; it stays
        /// the live source only for the sections BuildSheet leaves in place.
        /// </summary>
        DfnCreature m2Creature = new DfnCreature();
        bool _Turn = false;
        /// <summary>
        /// _Chargeable and _CanHitRun start as true and the other flags as false; each flag keeps
        /// its default when the record lacks the section that would set it.
        /// </summary>
        bool _Chargeable = true;
        bool _Selectable = false;
        bool _Talkable = false;
        bool _SelectBySpace = false;
        bool _DisplayInRadar = false;
        bool _DisplayName = false;
        bool _DisplayBars = false;
        bool _DisplayAlwaysNameOver = false;
        bool _Harvestable = false;
        bool _MissionHarvestable = false;
        /// <summary>
        /// Copied from M3dData.NamePosZNormal and M3dData.Scale; both stay 0 when M3dData is
        /// absent.
        /// </summary>
        float _CreatureOffset;
        float _Scale;
        bool _CanHitRun = true;
        string _StaticFx;
        /// <summary>
        /// Bone names indexed by the int value of Common.EStickBone; null until BuildSheet finds a
        /// Localisation section, after which it holds 16 entries and the last one is empty.
        /// </summary>
        List<string> _BodyToBone;

        /// <summary>
        /// One effect-name list per ground ID from 0 to 18; a slot stays null until a GroundFx
        /// entry with that ID appears, and each list holds a given name only once.
        /// </summary>
        List<String>[] _MonsterStaticFxList = new List<String>[19];
        //按照地表ID存储的每个地面特效的保护时长以及特效的事件类型
        Dictionary<int, int> _ProtectIntervel = new Dictionary<int, int>();
        /// <summary>
        /// Filled under the same condition as _ProtectIntervel, so both dictionaries get the same
        /// keys, and for each key the first GroundFx entry with that ground ID wins.
        /// </summary>
        Dictionary<int, uint> _EventControl = new Dictionary<int, uint>();
        /// <summary>
        /// The record is read before AfterSerial runs, and the method returns true in every case.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2Creature.Serial(ref memStream);

            AfterSerial();

            return true;
        }

        /// <summary>
        /// Derives cached values from m2Creature section by section; each section is checked for
        /// null, and a missing section leaves the field defaults untouched.
        /// </summary>
        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_Creature;
            if (m2Creature.M3dData != null)
            {
                _DisplayAlwaysNameOver = SheetSerialCommon.Int32ToBoolead(m2Creature.M3dData.DisplayAlwaysNameOver);
                _DisplayBars = SheetSerialCommon.Int32ToBoolead(m2Creature.M3dData.DisplayBar);
                _DisplayInRadar = SheetSerialCommon.Int32ToBoolead(m2Creature.M3dData.DisplayInRadar);
                _DisplayName = SheetSerialCommon.Int32ToBoolead(m2Creature.M3dData.DisplayName);
                _CreatureOffset = (float)m2Creature.M3dData.NamePosZNormal;
                _Scale = (float)m2Creature.M3dData.Scale;
                _StaticFx = m2Creature.M3dData.Fx;
                if (m2Creature.M3dData.GroundFx != null)
                {
                    int groundEffectNum = m2Creature.M3dData.GroundFx.Length;
                    // Example: entries (ID 3, "a", interval 5), (ID 3, "b", interval 8) and (ID 3,
                    // "a", interval 2) give list 3 = ["a","b"], protect interval 5 and the first
                    // entry's event control; an entry with ID 19 or more is ignored entirely.
                    for (int i = 0; i < groundEffectNum; i++)
                    {
                        int groundIndex = m2Creature.M3dData.GroundFx[i].GroundID;
                        if (groundIndex < 19)
                        {
                            if (_MonsterStaticFxList[groundIndex] == null)
                            {
                                _MonsterStaticFxList[groundIndex] = new List<string>();
                            }
                            if (_MonsterStaticFxList[groundIndex].Contains(m2Creature.M3dData.GroundFx[i].FxName) == false)
                            {
                                _MonsterStaticFxList[groundIndex].Add(m2Creature.M3dData.GroundFx[i].FxName);
                            }
                            if (!_ProtectIntervel.ContainsKey(groundIndex))
                            {
                                _ProtectIntervel.Add(groundIndex, m2Creature.M3dData.GroundFx[i].ProtectIntervel);
                            }
                            if (!_EventControl.ContainsKey(groundIndex))
                            {
                                _EventControl.Add(groundIndex, m2Creature.M3dData.GroundFx[i].EventControl);
                            }
                        }
                    }
                }
            }
            if (m2Creature.Property != null)
            {
                _Turn = SheetSerialCommon.Int32ToBoolead(m2Creature.Property.Turn);
                _Selectable = SheetSerialCommon.Int32ToBoolead(m2Creature.Property.Selectable);
                _SelectBySpace = SheetSerialCommon.Int32ToBoolead(m2Creature.Property.SelectableBySpace);
                _Talkable = SheetSerialCommon.Int32ToBoolead(m2Creature.Property.Talkable);
                _Chargeable = SheetSerialCommon.Int32ToBoolead(m2Creature.Property.Chargeable);
            }
            if (m2Creature.Harvest != null)
            {
                _MissionHarvestable = SheetSerialCommon.Int32ToBoolead(m2Creature.Harvest.MissionHarverstable);
               
                // Reads Property inside the Harvest block; a record with Harvest but no
                // Property is treated as not harvestable.
                if (m2Creature.Property != null && m2Creature.Property.LootHarvestState == "HARVESTABLE")
                {
                    _Harvestable = true;
                }
                else
                {
                    _Harvestable = false;
                }
            }
            if (m2Creature.Basics != null)
            {
                if (m2Creature.Basics.Equipment != null)
                {
                    // Three slots in the order left hand, right hand, both hands; a missing hand
                    // leaves its slot null, and mWeapons stays null if the record has no
                    // Equipment.
                    _handWeapon = new string[3];
                    if (m2Creature.Basics.Equipment.HandL != null)
                    {
                        _handWeapon[0] = m2Creature.Basics.Equipment.HandL.Item;
                    }
                    if (m2Creature.Basics.Equipment.HandR != null)
                    {
                        _handWeapon[1] = m2Creature.Basics.Equipment.HandR.Item;
                    }
                    if (m2Creature.Basics.Equipment.Hands != null)
                    {
                        _handWeapon[2] = m2Creature.Basics.Equipment.Hands.Item;
                    }

                    // The Predator check only runs inside the Equipment branch, so a predator
                    // record without Equipment keeps the Normal monster type.
                    if (m2Creature.Basics != null && m2Creature.Basics.CreatureBasicType == "PREDATOR")
                    {
                        _monsterType = Common.TMonsterType.Predator;
                    }
                    // Equipment is cleared once its items are copied, so a later BuildSheet call
                    // would skip this branch and leave _handWeapon and _monsterType as they were.
                    m2Creature.Basics.Equipment = null;
                }
                if (m2Creature.Basics.MoveSpeeds != null)
                {
                    // Parsed from a string by SheetSerialCommon.StringToBoolean; _CanHitRun stays
                    // true when MoveSpeeds is missing.
                    _CanHitRun = SheetSerialCommon.StringToBoolean(m2Creature.Basics.MoveSpeeds.CanHitRun);
                }
            }
            if (m2Creature.EntityClient != null)
            {
                _officeLvl = m2Creature.EntityClient.OfficeLvl;
                // Four texture names in fixed order; entries may be null, and without EntityClient
                // the array itself stays null.
                _textureName = new string[4];
                _textureName[0] = m2Creature.EntityClient.TextureName;
                _textureName[1] = m2Creature.EntityClient.SecondTexture;
                _textureName[2] = m2Creature.EntityClient.ThirdTexture;
                _textureName[3] = m2Creature.EntityClient.ForthTexture;
            }
            if (m2Creature.Localisation != null)
            {
                // The order must match the Common.EStickBone values, because GetBoneName indexes
                // this list by the enum's int value; the trailing empty entry brings the count to
                // 16.
                _BodyToBone = new List<string>();
                _BodyToBone.Add(m2Creature.Localisation.Head);
                _BodyToBone.Add(m2Creature.Localisation.Chest);
                _BodyToBone.Add(m2Creature.Localisation.LeftHand);
                _BodyToBone.Add(m2Creature.Localisation.RightHand);
                _BodyToBone.Add(m2Creature.Localisation.LeftArm);
                _BodyToBone.Add(m2Creature.Localisation.RightArm);
                _BodyToBone.Add(m2Creature.Localisation.LeftLeg);
                _BodyToBone.Add(m2Creature.Localisation.RightLeg);
                _BodyToBone.Add(m2Creature.Localisation.LeftFoot);
                _BodyToBone.Add(m2Creature.Localisation.RightFoot);
                _BodyToBone.Add(m2Creature.Localisation.LeftHorn);
                _BodyToBone.Add(m2Creature.Localisation.RightHorn);
                _BodyToBone.Add(m2Creature.Localisation.LeftEye);
                _BodyToBone.Add(m2Creature.Localisation.RightEye);
                _BodyToBone.Add(m2Creature.Localisation.Tail);
                _BodyToBone.Add(string.Empty);
            }
            // From here on M3dData, Property and Localisation are gone, so any new getter needing
            // them must read the fields copied above instead of the record.
            m2Creature.M3dData = null;
            m2Creature.Property = null;
            m2Creature.Localisation = null;
            return true;
        }

        /// <summary>
        /// Read live from Basics.MoveSpeeds, which BuildSheet keeps; returns 0 when Basics or
        /// MoveSpeeds is missing.
        /// </summary>
        public double WalkSpeed
        {
            get
            {
                if (m2Creature.Basics == null)
                {
                    return 0f;
                }
                if (m2Creature.Basics.MoveSpeeds == null)
                {
                    return 0f;
                }
                return m2Creature.Basics.MoveSpeeds.WalkSpeed;
            }
        }

        /// <summary>
        /// Uses the same null fallback to 0 as WalkSpeed.
        /// </summary>
        public double RunSpeed
        {
            get
            {
                if (m2Creature.Basics == null)
                {
                    return 0f;
                }
                if (m2Creature.Basics.MoveSpeeds == null)
                {
                    return 0f;
                }
                return m2Creature.Basics.MoveSpeeds.RunSpeed;
            }
        }
        public float CreatureOffset
        {
            get { return _CreatureOffset; }
        }
        public float Scale
        {
            get { return _Scale; }
        }
        public bool CanHitRun
        {
            get { return _CanHitRun; }
        }

        /// <summary>
        /// Defaults to 1, not 0, when Basics or MoveSpeeds is missing.
        /// </summary>
        public int DeathFlyStage
        {
            get
            {
                if (m2Creature.Basics == null)
                {
                    return 1;
                }
                if (m2Creature.Basics.MoveSpeeds == null)
                {
                    return 1;
                }
                return m2Creature.Basics.MoveSpeeds.DeathFlyStage;
            }
        }
        /// <summary>
        /// Passes the record's EntityType through with no fallback.
        /// </summary>
        public string NpcType
        {
            get { return m2Creature.EntityType; }

        }
        #endregion
        /// <summary>
        /// Returns the stored name whenever the enum value indexes into _BodyToBone, even if that
        /// entry is null or empty. "Bip000" is used for FootBip only when the list is missing or
        /// too short, and every other bone then gets an empty string.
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

        public string mShowName
        {
            get
            {
                if (null == m2Creature.EntityClient)
                {
                    return String.Empty;
                }
                else  return m2Creature.EntityClient.ShowName;
            }
        }

        /// <summary>
        /// Cuts the show name at the first '$', so "Wolf$2" gives "Wolf". A name that starts with
        /// '$' or has none comes back whole, because index 0 and -1 both fail the &gt; 0 test.
        /// </summary>
        public string mShortName()
        {
			string resultString = mShowName;
			int index = resultString.IndexOf('$');
			if (index > 0)
			{
				resultString = resultString.Substring(0, index);
			}
			return resultString;
        }

        public string mAssetPath
        {
            get { 
                if( null == m2Creature.EntityClient){
                    return String.Empty;
                }
                else return m2Creature.EntityClient.AssetPath; 
            }
        }

        public int mLevel
        {
            get
            {
                if (null == m2Creature.Basics)
                {
                    return 0;
                }
                else return m2Creature.Basics.Level;
            }
        }
        public string mMeshName
        {
            get { 
                if (null == m2Creature.EntityClient){
                    return String.Empty;
                }
                else return m2Creature.EntityClient.MeshName; 
            }
        }
        string[] _textureName;
        /// <summary>
        /// Returns the cached array itself, so a caller that changes an entry changes the sheet.
        /// </summary>
        public string[] mColorName
        {
            get { return _textureName; }
        }
        public string mHeadIcon
        {
            get 
            { 
                if(null == m2Creature.EntityClient)
                {
                    return String.Empty;
                }
                else return m2Creature.EntityClient.HeadIcon; 
            }
        }

        public string mHalfAtals
        {
            get 
            {
                if (null == m2Creature.EntityClient)
                {
                    return String.Empty;
                }
                else return m2Creature.EntityClient.HalfAtlas; 
            }
        }

        public string mHalfIcon
        {
            get
            {
                if (null == m2Creature.EntityClient)
                {
                    return String.Empty;
                }
                else return m2Creature.EntityClient.HalfIcon;
            }
        }
        string[] _handWeapon;
        /// <summary>
        /// Null when the record had no Equipment; otherwise the same three-slot array is returned
        /// on every call.
        /// </summary>
        public string[] mWeapons
        {
            get { return _handWeapon; }
        }
        public string mAnimConfig
        {
            get
            {
                if (null == m2Creature.EntityClient)
                {
                    return String.Empty;
                }
                else return m2Creature.EntityClient.AnimConfig;
            }
        }
        public bool mSelectable
        {
            get 
            { 
                return _Selectable; 
            }
        }

        public bool mChargeable
        {
            get
            {
                return _Chargeable;
            }
        }

        public bool mTalkable
        {
            get { return _Talkable; }
        }

        public bool mTurn
        {
            get { return _Turn; }
        }
        public bool mSelectBySpace
        {
            get { return _SelectBySpace; }
        }
        public bool mHarvestable
        {
            get
            {
                return _Harvestable;
            }
        }
        public bool mMissionHarvestable
        {
            get
            {
                return _MissionHarvestable;
            }
        }
        public bool mDisplayBars
        {
            get
            {
                return _DisplayBars;
            }
        }
        public bool mDisplayName
        {
            get
            {
                return _DisplayName;
            }
        }
        public bool mDisplayInRadar
        {
            get
            {
                return _DisplayInRadar;
            }
        }
        public bool mDispalyAlwaysNameOver
        {
            get
            {
                return _DisplayAlwaysNameOver;
            }
        }
        public string mStaticFx
        {
            get
            {
                return _StaticFx;
            }
        }
		/// <summary>
		/// Stays General unless EntityClient supplies OfficeLvl during BuildSheet.
		/// </summary>
		Common.TOfficeLvl _officeLvl = Common.TOfficeLvl.General;
		public Common.TOfficeLvl mOfficeLvl
		{
			get
			{
                return _officeLvl;
			}
		}

		/// <summary>
		/// Becomes Predator only through the Equipment branch of BuildSheet.
		/// </summary>
		Common.TMonsterType _monsterType = Common.TMonsterType.Normal;
		public Common.TMonsterType mMonsterType
		{
			get
			{
                return _monsterType;
			}
		}
		#region 模型碰撞体系
		/// <summary>
		/// BuildSheet never clears Collision, so the collision getters read the record live and
		/// each returns 0 when Collision is absent.
		/// </summary>
		public float CenterX
		{
			get
			{
               
				return null == m2Creature.Collision ? 0.0f : (float)m2Creature.Collision.CenterX;
			}
		}

		public float CenterY
		{
			get
			{
				return null == m2Creature.Collision ? 0.0f : (float)m2Creature.Collision.CenterY;
			}
		}

		public float CenterZ
		{
			get
			{
				return null == m2Creature.Collision ? 0.0f : (float)m2Creature.Collision.CenterZ;
			}
		}

		public float BoundingRadius
		{
			get
			{
                return null == m2Creature.Collision ? 0.0f : (float)m2Creature.Collision.BoundingRadius;
			}
		}
		public float Width
		{
			get
			{
                return null == m2Creature.Collision ? 0.0f : (float)m2Creature.Collision.Width;
			}
		}
		public float Height
		{
			get
			{
                return null == m2Creature.Collision ? 0.0f : (float)m2Creature.Collision.Height;
			}
		}
		public float Length
		{
			get
			{
                return null == m2Creature.Collision ? 0.0f : (float)m2Creature.Collision.Length;
			}
		}
		#endregion
        /// <summary>
        /// Defaults to true when EntityClient is missing, unlike the string getters, which default
        /// to empty.
        /// </summary>
        public bool playExpFx
        {
            get
            {
                return (m2Creature.EntityClient == null) ? true : m2Creature.EntityClient.PlayExp;
            }
        }

        /// <summary>
        /// Returns the stored list itself, or null for a ground with no effects or a value of 19 or
        /// more, so callers must handle null.
        /// </summary>
        public List<String> GetStaticEffect(Common.TCharacterStaticFXType type)
        {
            if ((int)type < 19)
            {
                return _MonsterStaticFxList[(int)type];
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

        /// <summary>
        /// Picks the per-bone vector array from VisualBone, then the element at the visualBoneType
        /// index. A bone without a case, a null array or an array too short gives DefaultBone; for
        /// example, FxStickBone is 0, so a one-element LeftArm array yields its first vector.
        /// </summary>
        public Vector3 GetVisualBoneOffset(Common.EStickBone boneName, VisualBones.VisualBoneType visualBoneType)
        {
            DfnVector[] visualBoneArray;
            switch (boneName)
            {
                case Common.EStickBone.Head:
                    {
                        visualBoneArray = m2Creature.VisualBone.Head;
                        break;
                    }
                case Common.EStickBone.Chest:
                    {
                        visualBoneArray = m2Creature.VisualBone.Head;
                        break;
                    }
                case Common.EStickBone.LeftArm:
                    {
                        visualBoneArray = m2Creature.VisualBone.LeftArm;
                        break;
                    }
                case Common.EStickBone.RightArm:
                    {
                        visualBoneArray = m2Creature.VisualBone.RightArm;
                        break;
                    }
                case Common.EStickBone.LeftHand:
                    {
                        visualBoneArray = m2Creature.VisualBone.LeftHand;
                        break;
                    }
                case Common.EStickBone.RightHand:
                    {
                        visualBoneArray = m2Creature.VisualBone.RightHand;
                        break;
                    }
                case Common.EStickBone.RightLeg:
                    {
                        visualBoneArray = m2Creature.VisualBone.RightLeg;
                        break;
                    }
                case Common.EStickBone.LeftFoot:
                    {
                        visualBoneArray = m2Creature.VisualBone.LeftFoot;
                        break;
                    }
                default:
                    {
                        visualBoneArray = null;
                        break;
                    }
            }
            if (null == visualBoneArray || visualBoneArray.Length <= (int) visualBoneType)
            {
                return VisualBones.DefaultBone;
            }
            DfnVector dfnVisualBone = visualBoneArray[(int) visualBoneType];
            // Writes into the static TempBone; Vector3 is a struct, so the caller gets a copy, but
            // every call overwrites the shared field.
            VisualBones.TempBone.Set((float)dfnVisualBone.X, (float)dfnVisualBone.Y, (float)dfnVisualBone.Z);
            return VisualBones.TempBone;
        }
        public class VisualBones
        {
            public enum VisualBoneType
            {
                FxStickBone = 0,
                /// <summary>
                /// By enum numbering NB_VisualBoneType equals 1, the count of entries before it.
                /// </summary>
                NB_VisualBoneType
            }

            /// <summary>
            /// Both are public mutable statics shared by every sheet, so changing DefaultBone
            /// changes the fallback for all callers.
            /// </summary>
            public static Vector3 DefaultBone = Vector3.zero;
            public static Vector3 TempBone = Vector3.zero;
        }

		#region Harvest about
		public bool mHarvestMaterial
		{
			// True only when MaterialInfo exists and its HarvestStatus is nonzero.
			get { return (m2Creature != null && m2Creature.MaterialInfo != null) && (m2Creature.MaterialInfo.HarvestStatus != 0) ? true : false; }
		}

		public int mCollectTime
		{
			// Harvest time from MaterialInfo, or 0 when MaterialInfo is absent.
			get { return (m2Creature != null && m2Creature.MaterialInfo != null) ? m2Creature.MaterialInfo.HarvestTime : 0; }
		}
		#endregion

		//联盟战相关
		bool _GuardianStatus = false;
		public bool mGuardianStatus
		{
			get{ return _GuardianStatus; }
		}

		int _GuardianCampID = 0;
		public int mGuardianCampID
		{
			get{ return _GuardianCampID;}
		}

		public string GetChildLootTableSheetName
		{
			get
			{
				// Returns null, not an empty string, when MaterialInfo is missing.
				return (m2Creature != null && m2Creature.MaterialInfo != null) ? m2Creature.MaterialInfo.CostChildLoot : null; 
			}
		}
    }
}
