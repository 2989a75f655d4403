/*
 * Wraps a mount definition read from a memory stream and, in BuildSheet, indexes each show entry's
 * bone names by show type. GetBoneName uses that index to map an EStickBone value to a bone name,
 * and it returns empty strings until BuildSheet has filled the dictionary. GetMountShowDfn instead
 * scans the definition's MountShowList directly. BuildSheet also tags the sheet as a mount.
 */
using System;
using System.Collections.Generic;

using T3GameClient;
using ZenraLix;

namespace BellaZo
{
    public class MountSheet : EntitySheet
    {
        DfnMount m2Mount = new DfnMount();
        /// <summary>
        /// Maps a show type to a list of 16 bone names, indexed by the integer value of an
        /// EStickBone. Only BuildSheet fills it.
        /// </summary>
        Dictionary<UInt32, List<string>> _BodyToBone = new Dictionary<UInt32, List<string>>();

        public MountSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2Mount.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_Mount;

            UInt32 showType = 0;
            int nShowCount = 0;
            DfnMountShow[] showDfns = m2Mount.MountShowList;

            if (null != showDfns)
            {
                nShowCount = showDfns.Length;
            }

            DfnMountShow showDfn = null;
            for (int i = 0; i < nShowCount; ++i)
            {
                showDfn = showDfns[i];
                // An entry with no definition or no localisation adds nothing. GetBoneName then
                // returns an empty string for that show type, unless another entry has the same
                // show type.
                if (null == showDfn || null == showDfn.Localisation)
                {
                    continue;
                }

                showType = showDfns[i].ShowType;
                // The order of these adds fixes each name's position. GetBoneName reads position
                // (int)logicBone, so reordering them changes which name a bone value returns.
                List<string> lMountBone = new List<string>();
                lMountBone.Add(showDfn.Localisation.Head);
                lMountBone.Add(showDfn.Localisation.Chest);
                lMountBone.Add(showDfn.Localisation.LeftHand);
                lMountBone.Add(showDfn.Localisation.RightHand);
                lMountBone.Add(showDfn.Localisation.LeftArm);
                lMountBone.Add(showDfn.Localisation.RightArm);
                lMountBone.Add(showDfn.Localisation.LeftLeg);
                lMountBone.Add(showDfn.Localisation.RightLeg);
                lMountBone.Add(showDfn.Localisation.LeftFoot);
                lMountBone.Add(showDfn.Localisation.RightFoot);
                lMountBone.Add(showDfn.Localisation.LeftHorn);
                lMountBone.Add(showDfn.Localisation.RightHorn);
                lMountBone.Add(showDfn.Localisation.LeftEye);
                lMountBone.Add(showDfn.Localisation.RightEye);
                lMountBone.Add(showDfn.Localisation.Tail);
                // The trailing empty string makes the list 16 long. A bone value of 15 therefore
                // gets string.Empty from the list instead of reaching the FootBip check.
                lMountBone.Add(string.Empty);
                // When show types repeat, the first usable entry wins and later ones are dropped.
                if (!_BodyToBone.ContainsKey(showType))
                {
                    _BodyToBone.Add(showType, lMountBone);
                }
            }

            return true;
        }

        #region AttributeList
        public string mName
        {
            get { return m2Mount.Name; }
        }

        public UInt32 mMountType
        {
            get { return m2Mount.MountType; }
        }

        public string levelUpTable
        {
            get { return m2Mount.LevelUpTable; }
        }

        public string classUpTable
        {
            get { return m2Mount.ClassUpTable; }
        }

        public UInt32 classType
        {
            get { return m2Mount.ClassType; }
        }

        public DfnMountShow[] MountShowList
        {
            get { return m2Mount.MountShowList; }
        }

        public bool GetMountShowDfn(UInt32 showType, ref DfnMountShow rMountShowDfn)
        {
            // The output is cleared first, so a false return always leaves it null.
            rMountShowDfn = null;
            DfnMountShow[] showDfns = m2Mount.MountShowList;
            int nShowCount = 0;

            if (null != showDfns)
            {
                nShowCount = showDfns.Length;
            }

            DfnMountShow showDfn = null;
            // Linear scan that skips null entries and returns the first entry whose ShowType
            // matches. Unlike BuildSheet, it does not require localisation.
            for (int i = 0; i < nShowCount; ++i)
            {
                showDfn = showDfns[i];
                if (null == showDfn)
                {
                    continue;
                }

                if (showDfn.ShowType == showType)
                {
                    rMountShowDfn = showDfn;
                    return true;
                }
            }

            return false;
        }

        public string GetBoneName(UInt32 showType, Common.EStickBone logicBone)
        {
            // A showType is rejected when the dictionary has no entry for it.
            if (!_BodyToBone.ContainsKey(showType))
            {
                return string.Empty;
            }

            // Example: a bone value of 2 returns the third name added in BuildSheet, the left-hand
            // name.
            if (null != _BodyToBone[showType] && _BodyToBone[showType].Count > (int)logicBone)
            {
                return _BodyToBone[showType][(int)logicBone];
            }

            // Reached when the stored list is null or the bone value is at or past its count. Only
            // FootBip then gets a fixed name.
            if (Common.EStickBone.FootBip == logicBone)
            {
                return "Bip000";
            }
            return string.Empty;
        }
        #endregion

    }
}
