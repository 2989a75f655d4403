/*
 * Turns one deserialized race record into the lookups a character needs: bone names for attach
 * points, face and hair mesh lists for each gender, ground effects grouped by type, four colour
 * texture names, and icons, offsets, scales and bounds for each gender. Serial reads the raw
 * record into m2RaceStats. BuildSheet then derives _BodyToBone, _RaceClass, _CharacterStaticFxList
 * and _textureName from it, so those cached members only reflect data read before BuildSheet ran.
 * Properties that read DefaultEquipment or EntityClient do so on every call and return an empty
 * string, zero or a fixed default box when that block is absent.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


namespace BellaZo
{
    public class CharacterSheet : EntitySheet
    {
         /// <summary>
         /// Stays null when the record has no BodyToBone block, which sends GetBoneName to its
         /// fallback.
         /// </summary>
         List<string>   _BodyToBone = null;      //多肽上绑定点的信息
         /// <summary>
         /// Null until BuildSheet runs, and exactly four entries after it.
         /// </summary>
         string[]       _textureName;            //当前生物使用图片信息
         RaceClass      _RaceClass = null;       //装备信息
         DfnRaceStats m2RaceStats = new DfnRaceStats();
         /// <summary>
         /// Nineteen slots indexed by GroundID. A slot stays null until BuildSheet finds at least
         /// one effect for it. BuildSheet and GetStaticEffect check the same bound of 19.
         /// </summary>
         List<string>[] _CharacterStaticFxList = new List<string>[19];

        public CharacterSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            // Only fills m2RaceStats before the inherited AfterSerial. The record's own Serial
            // result is not checked, so this always returns true.
            m2RaceStats.Serial(ref memStream);
            AfterSerial();
            return true;
        }


        protected override bool BuildSheet()
        {
            // Tags the sheet as race data before the cached members are derived.
            mSheetType = ESheetType.eST_RaceStates;

            //绑定点信息
            if (m2RaceStats.BodyToBone != null)
            {
                // A new list is made on every build, and the add order is the mapping GetBoneName
                // relies on: entry 0 is Head, 1 Chest, and so on up to 14 Tail. Inserting or
                // moving an Add shifts every later bone.
                _BodyToBone = new List<string>();
                _BodyToBone.Add(m2RaceStats.BodyToBone.Head);
                _BodyToBone.Add(m2RaceStats.BodyToBone.Chest);
                _BodyToBone.Add(m2RaceStats.BodyToBone.LeftHand);
                _BodyToBone.Add(m2RaceStats.BodyToBone.RightHand);
                _BodyToBone.Add(m2RaceStats.BodyToBone.LeftArm);
                _BodyToBone.Add(m2RaceStats.BodyToBone.RightArm);
                _BodyToBone.Add(m2RaceStats.BodyToBone.LeftLeg);
                _BodyToBone.Add(m2RaceStats.BodyToBone.RightLeg);
                _BodyToBone.Add(m2RaceStats.BodyToBone.LeftFoot);
                _BodyToBone.Add(m2RaceStats.BodyToBone.RightFoot);
                _BodyToBone.Add(m2RaceStats.BodyToBone.LeftHorn);
                _BodyToBone.Add(m2RaceStats.BodyToBone.RightHorn);
                _BodyToBone.Add(m2RaceStats.BodyToBone.LeftEye);
                _BodyToBone.Add(m2RaceStats.BodyToBone.RightEye);
                _BodyToBone.Add(m2RaceStats.BodyToBone.Tail);
                // The trailing empty entry gives 16 entries in all, so a bone value of 15 gets an
                // empty name from the list.
                _BodyToBone.Add(string.Empty);
            }

            // Created even when DefaultEquipment is missing, so raceClass returns an object rather
            // than null after a build.
            _RaceClass = new RaceClass();
            // All three links are checked before Face and Hair are read. A missing link skips only
            // the male meshes and does not affect the female block below.
            if (m2RaceStats.DefaultEquipment != null && m2RaceStats.DefaultEquipment.MaleEquipment != null && m2RaceStats.DefaultEquipment.MaleEquipment.BodySource != null)
            {
                //脸
                DfnBodySource[] sourceList = m2RaceStats.DefaultEquipment.MaleEquipment.BodySource.Face;
                if (sourceList != null)
                {
                    for (int i = 0; i < sourceList.Length; ++i)
                    {
                        DfnBodySource bodySource = sourceList[i];
                        // Null entries in the data are skipped, so the mesh list can be shorter
                        // than the source array; Face = [a, null, b] yields two meshes.
                        if (bodySource == null) continue;
                        MeshClass mesh = new MeshClass(bodySource.ShowName, bodySource.Mesh, bodySource.Texture);
                        _RaceClass.maleClass.face.MeshList.Add(mesh);
                    }
                }
                //头发,眉毛
                sourceList = m2RaceStats.DefaultEquipment.MaleEquipment.BodySource.Hair;
                if (sourceList != null)
                {
                    for (int i = 0; i < sourceList.Length; ++i)
                    {
                        DfnBodySource bodySource = sourceList[i];
                        if (bodySource == null) continue;
                        MeshClass mesh = new MeshClass(bodySource.ShowName, bodySource.Mesh, bodySource.Texture);
                        _RaceClass.maleClass.hair.MeshList.Add(mesh);
                    }
                }
            }

            // Same steps as the male block, writing into femalClass instead.
            if (m2RaceStats.DefaultEquipment != null && m2RaceStats.DefaultEquipment.FemaleEquipment != null && m2RaceStats.DefaultEquipment.FemaleEquipment.BodySource != null)
            {
                //脸
                DfnBodySource[] sourceList = m2RaceStats.DefaultEquipment.FemaleEquipment.BodySource.Face;
                if (sourceList != null)
                {
                    for (int i = 0; i < sourceList.Length; ++i)
                    {
                        DfnBodySource bodySource = sourceList[i];
                        if (bodySource == null) continue;
                        MeshClass mesh = new MeshClass(bodySource.ShowName, bodySource.Mesh, bodySource.Texture);
                        _RaceClass.femalClass.face.MeshList.Add(mesh);
                    }
                }
                //头发,眉毛
                sourceList = m2RaceStats.DefaultEquipment.FemaleEquipment.BodySource.Hair;
                if (sourceList != null)
                {
                    for (int i = 0; i < sourceList.Length; ++i )
                    {
                        DfnBodySource bodySource = sourceList[i];
                        if (bodySource == null) continue;
                        MeshClass mesh = new MeshClass(bodySource.ShowName, bodySource.Mesh, bodySource.Texture);
                        _RaceClass.femalClass.hair.MeshList.Add(mesh);
                    }
                }
            }

            //加入脚底的特效
            if (m2RaceStats.OtherFx != null)
            {
                var length = m2RaceStats.OtherFx.Length;
                for (int i = 0; i < length; ++i)
                {
                    DfnCreature3dGroundFx groundFx = m2RaceStats.OtherFx[i];
                    if (groundFx == null)
                        continue;

                    // GroundID is used directly as the slot index, and values of 19 or more are
                    // dropped silently.
                    int type = groundFx.GroundID;
                    if (type < 19)
                    {
                        if (_CharacterStaticFxList[type] == null)
                        {
                            _CharacterStaticFxList[type] = new List<string>();
                        }
                        // Each slot keeps an effect name only once: entries {2, "a"}, {2, "a"},
                        // {2, "b"} leave slot 2 as ["a", "b"].
                        if (!_CharacterStaticFxList[type].Contains(groundFx.FxName))
                        {
                            _CharacterStaticFxList[type].Add(groundFx.FxName);
                        }
                    }
                }
            }
            
            //染色列表
            _textureName = new string[4];
            // Slot order is fixed: 0 TextureName, 1 SecondTexture, 2 ThirdTexture, 3 ForthTexture.
            // Values are stored as read, so a slot is still null if its record field is null.
            if (m2RaceStats.EntityClient != null)
            {
                _textureName[0] = m2RaceStats.EntityClient.TextureName;
                _textureName[1] = m2RaceStats.EntityClient.SecondTexture;
                _textureName[2] = m2RaceStats.EntityClient.ThirdTexture;
                _textureName[3] = m2RaceStats.EntityClient.ForthTexture;
            }
            else
            {
                // Without a client block all four slots are empty strings, so mColorName has four
                // entries after any build.
                _textureName[0] = string.Empty;
                _textureName[1] = string.Empty;
                _textureName[2] = string.Empty;
                _textureName[3] = string.Empty;
            }

            return true;
        }

        public List<string> GetStaticEffect(Common.TCharacterStaticFXType type)
        {
            // Uses the same bound of 19 as the array. A type that never received an effect returns
            // null, not an empty list, so callers must check for null.
            if ((int)type < 19)
            {
                return _CharacterStaticFxList[(int)type];
            }

            return null;
        }

        /// <summary>
        /// Constant; nothing from m2RaceStats feeds WalkSpeed or CreatureOffset.
        /// </summary>
        public double WalkSpeed
        {
            get
            {
                return 0.0;
            }
        }

        //base creature offset
        public float CreatureOffset
        {
            get
            {
                return 0.0f;
            }
        }

        //male creature offset
        public float MaleOffset
        {
            // NamePosZNormal is cast to float, and the offset is 0 without DefaultEquipment or
            // MaleEquipment. FemaleOffset below follows the same rule with FemaleEquipment.
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.MaleEquipment == null)
                {
                    return 0.0f;
                }
                return (float)m2RaceStats.DefaultEquipment.MaleEquipment.NamePosZNormal;
            }
        }

        //female creature offset
        public float FemaleOffset
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.FemaleEquipment == null)
                {
                    return 0.0f;
                }
                return (float)m2RaceStats.DefaultEquipment.FemaleEquipment.NamePosZNormal;

            }
        }

        public string GetBoneName(Common.EStickBone logicBone)
        {
            // Looks up by the enum's integer value. Once BodyToBone was present, every value below
            // 16 is answered from the list, even when that entry is empty.
            if (_BodyToBone != null && _BodyToBone.Count > (int)logicBone)
            {
                return _BodyToBone[(int)logicBone];
            }
            // Reached only when the list is null or the value is 16 or more. FootBip then gets a
            // fixed bone name and every other bone gets an empty string.
            if (logicBone == Common.EStickBone.FootBip)
            {
                return "Bip000";
            }

            return string.Empty;
        }

        /// <summary>
        /// Null until BuildSheet has run.
        /// </summary>
        public RaceClass raceClass { get { return _RaceClass; } }

        public string mShowName
        {
            get
            {
                if (m2RaceStats.EntityClient == null) return string.Empty;
                return m2RaceStats.EntityClient.ShowName;
            }
        }

        public string mAssetPath
        {
            get
            {
                if (m2RaceStats.EntityClient == null) return string.Empty;
                return m2RaceStats.EntityClient.AssetPath;
            }
        }

        public string mMeshName
        {
            get
            {
                if (m2RaceStats.EntityClient == null) return string.Empty;
                return m2RaceStats.EntityClient.MeshName;
            }
        }

        public string WeaponName
        {
            get
            {
                if (m2RaceStats.EntityClient == null) return string.Empty;
                // Reads the same field that BuildSheet stores in _textureName[1], but live from
                // the record rather than from the cached array.
                return m2RaceStats.EntityClient.SecondTexture;
            }
        }

        /// <summary>
        /// Returns the cached array itself, so a caller's writes are seen by later callers. It is
        /// null before BuildSheet.
        /// </summary>
        public string[] mColorName
        {
            get { return _textureName; }
        }

        public string mFemaleHeadIcon
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.FemaleEquipment == null)
                {
                    return string.Empty;
                }
                return m2RaceStats.DefaultEquipment.FemaleEquipment.HeadIcon;
            }
        }

        public string mMaleHeadIcon
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.MaleEquipment == null)
                {
                    return string.Empty;
                }
                return m2RaceStats.DefaultEquipment.MaleEquipment.HeadIcon;
            }
        }

        public string mFemaleHalfAtlas
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.FemaleEquipment == null)
                {
                    return string.Empty;
                }
                return m2RaceStats.DefaultEquipment.FemaleEquipment.HalfAtlas;
            }
        }

        public string mMaleHalfAtlas
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.MaleEquipment == null)
                {
                    return string.Empty;
                }
                return m2RaceStats.DefaultEquipment.MaleEquipment.HalfAtlas;
            }
        }

        public string mFemaleHalfIcon
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.FemaleEquipment == null)
                {
                    return string.Empty;
                }
                return m2RaceStats.DefaultEquipment.FemaleEquipment.HalfIcon;
            }
        }

        public string mMaleHalfIcon
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.MaleEquipment == null)
                {
                    return string.Empty;
                }
                return m2RaceStats.DefaultEquipment.MaleEquipment.HalfIcon;
            }
        }

        /// <summary>
        /// mHP, mMP and mWeapons are constant: 0, 0 and null.
        /// </summary>
        public int mHP
        {
            get
            {
                return 0;
            }
        }

        public int mMP
        {
            get
            {
                return 0;
            }
        }

        public string[] mWeapons
        {
            get
            {
                return null;
            }
        }

        public string mAnimConfig
        {
            get
            {
                if (m2RaceStats.EntityClient == null) return string.Empty;
                return m2RaceStats.EntityClient.AnimConfig;
            }
        }

        /// <summary>
        /// The record's CharacterScalePos cast to float, or 0 when the female equipment block is
        /// missing. MaleScale mirrors this with MaleEquipment.
        /// </summary>
        public float FemaleScale
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.FemaleEquipment == null)
                {
                    return 0.0f;
                }
                return (float)m2RaceStats.DefaultEquipment.FemaleEquipment.CharacterScalePos;
            }
        }

        public float MaleScale 
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.MaleEquipment == null)
                {
                    return 0.0f;
                }
                return (float)m2RaceStats.DefaultEquipment.MaleEquipment.CharacterScalePos;
            }
        }

        /// <summary>
        /// Fixed at 1 and not read from the record.
        /// </summary>
        public float OtherScale
        {
            get
            {
                return 1.0f;
            }
        }

        public Bounds FemaleBounds
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.FemaleEquipment == null)
                {
                    // Fallback box with centre (0, 1.1, 0) and size (0.6, 2.2, 0.6), so it spans y
                    // from 0 to 2.2.
                    return new Bounds(new Vector3(0.0f, 1.1f, 0.0f), new Vector3(0.6f, 2.2f, 0.6f));
                }
                DfnVector center = m2RaceStats.DefaultEquipment.FemaleEquipment.Center;
                DfnVector extends = m2RaceStats.DefaultEquipment.FemaleEquipment.Extents;
                if (center == null || extends == null)
                {
                    return new Bounds(new Vector3(0.0f, 1.1f, 0.0f), new Vector3(0.6f, 2.2f, 0.6f));
                }
                // Unity's Bounds takes a full size, so the stored Extents are doubled. Extents
                // (0.3, 1.1, 0.3) give size (0.6, 2.2, 0.6), which with centre (0, 1.1, 0) is the
                // same box as the fallback.
                return new Bounds(new Vector3((float)center.X, (float)center.Y, (float)center.Z), 2.0f * new Vector3((float)extends.X, (float)extends.Y, (float)extends.Z));
            }
        }

        /// <summary>
        /// Same rules as FemaleBounds, reading MaleEquipment.
        /// </summary>
        public Bounds MaleBounds
        {
            get
            {
                if (m2RaceStats.DefaultEquipment == null || m2RaceStats.DefaultEquipment.MaleEquipment == null)
                {
                    return new Bounds(new Vector3(0.0f, 1.1f, 0.0f), new Vector3(0.6f, 2.2f, 0.6f));
                }
                DfnVector center = m2RaceStats.DefaultEquipment.MaleEquipment.Center;
                DfnVector extends = m2RaceStats.DefaultEquipment.MaleEquipment.Extents;
                if (center == null || extends == null)
                {
                    return new Bounds(new Vector3(0.0f, 1.1f, 0.0f), new Vector3(0.6f, 2.2f, 0.6f));
                }
                return new Bounds(new Vector3((float)center.X, (float)center.Y, (float)center.Z), 2.0f * new Vector3((float)extends.X, (float)extends.Y, (float)extends.Z));
            }
        }
    }
}
