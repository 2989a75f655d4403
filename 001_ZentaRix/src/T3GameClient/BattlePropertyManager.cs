/*
 * Keeps a table of fifteen character battle properties read from the server data tree and turns
 * them into display strings. Init must run first. It allocates the table and builds a property
 * only for each "BATTLEPROPERTY<n>" branch found under CHARACTER_INFO, storing it at index n so
 * that a BattlePropertyType value can be used directly as the index. GetValueStr maps client
 * property kinds onto these slots and joins minimum and maximum for the two attack kinds. The
 * remaining methods fan one operation out to every built slot and skip the empty ones.
 */
using System.Text;
using UnityEngine;
using ZenraLix;
using Common;

namespace T3GameClient 
{
	/// <summary>
	/// 战斗属性管理。
	/// </summary>
	public class BattlePropertyManager : Singleton<BattlePropertyManager> 
	{
        /// <summary>
        /// Table size. Init and every loop use it, and GetUserBattleProperty treats any enum value
        /// outside 0 to 14 as absent.
        /// </summary>
        private const int BattlePropertyCount = 15;

        /// <summary>
        /// Indexed by BattlePropertyType value. It is null until Init, and single slots stay null
        /// when their branch is missing.
        /// </summary>
        BattleProperty[] mCharacterBattleProperty;

        public BattlePropertyManager()
        {
            
        }

        /// <summary>
        /// Gives an empty string rather than null whenever a needed slot is missing, so callers can
        /// show the result directly.
        /// </summary>
        public string GetValueStr(TClienBatProperty tType) 
        {
            string str = string.Empty;
            switch (tType)
            {
                case TClienBatProperty.enPhyAtk:
                    {
                        BattleProperty propMin = GetUserBattleProperty(BattlePropertyType.PhyMin);
                        BattleProperty propMax = GetUserBattleProperty(BattlePropertyType.PhyMax);
                        if (null == propMax || null == propMin)
                        {
                            str = string.Empty;
                        }
                        else
                        {
                            // With a minimum of 10 and a maximum of 25 this yields "10-25". If
                            // either end is missing, the whole text is blank.
                            str = string.Format("{0}-{1}", propMin.value, propMax.value);
                        }
                    }
                    break;
                case TClienBatProperty.enMagAtk:
                    {
                        BattleProperty propMin = GetUserBattleProperty(BattlePropertyType.MagMin);
                        BattleProperty propMax = GetUserBattleProperty(BattlePropertyType.MagMax);
                        if (null == propMax || null == propMin)
                        {
                            str = string.Empty;
                        }
                        else
                        {
                            str = string.Format("{0}-{1}", propMin.value, propMax.value);
                        }
                    }
                    break;
                default:
                    {
                        // Other kinds go through ToBatPropType's offset. A result outside the
                        // table makes GetUserBattleProperty return null, and the text becomes
                        // empty.
                        BattlePropertyType type = ToBatPropType(tType);
                        BattleProperty prop = GetUserBattleProperty(type);
                        if (null == prop)
                        {
                            str = string.Empty;
                        }
                        else
                        {
                            str = prop.value.ToString();
                        }
                        
                    }
                    break;
            }

            return str;
        }

        /// <summary>  强制更新战斗属性。</summary>
        public void ForceUpdateAllBattleProperty()
        {
            if (null == mCharacterBattleProperty)
            {
                return;
            }
            for (int i = 0; i < BattlePropertyCount; i++)
            {
                if (null != mCharacterBattleProperty[i])
                {
                    // Only slots built in Init are refreshed.
                    mCharacterBattleProperty[i].UpdateChanges();
                }
            }
        }

        /// <summary> 根据枚举得到属性。  </summary>
        public BattleProperty GetUserBattleProperty(BattlePropertyType battlePropertyType)
        {
            // Only the index is checked here; the table read is the one allocated by Init.
            if ((int)battlePropertyType >= 0 && (int)battlePropertyType < BattlePropertyCount)
            {
                return mCharacterBattleProperty[(int)battlePropertyType];
            }

            return null;
        }

        /// <summary>
        /// Assignment replaces any earlier handler on each property, so there is one subscriber at
        /// a time. Before Init, or for slots without a branch, nothing is registered.
        /// </summary>
        public void RegisterCallback(BattleProperty.DelegateUpdateChanges OnBattlePropertyChanges)
        {
            if (mCharacterBattleProperty != null)
            {
                for (int i = 0; i < BattlePropertyCount; i++)
                {
                    if (null != mCharacterBattleProperty[i])
                    {
                        mCharacterBattleProperty[i].OnUpdateChanges = OnBattlePropertyChanges;
                    }
                }
            }
        }

        /// <summary> 属性管理器的具体初始化。 </summary>
        public void Init()
        {
            // The table is allocated before the branch check. After Init it therefore exists even
            // when CHARACTER_INFO is absent, with every slot null.
            mCharacterBattleProperty = new BattleProperty[BattlePropertyCount];

            long nodeCharInfoBranch = Singleton<DBRoot>.GetInstance().GetServerDBBranch("CHARACTER_INFO");

            if (!DBRoot.CheckBranchNode(nodeCharInfoBranch))
            {
                return;
            }

            StringBuilderEx stringBuilder      = new StringBuilderEx(32);

            for (int i = 0; i < BattlePropertyCount; i++)
            {
                // The shared builder is emptied so that names don't pile up across iterations.
                stringBuilder.Length = 0;
                // For i = 3 the branch name is "BATTLEPROPERTY3", and the result lands in slot 3
                // typed as BattlePropertyType 3.
                stringBuilder.AppendFormat("{0}{1}", "BATTLEPROPERTY", i.ToString());

                long nodeCharPropBranch = Singleton<DBRoot>.GetInstance().GetBranch(nodeCharInfoBranch, stringBuilder.ToString());

                if (DBRoot.CheckBranchNode(nodeCharPropBranch))
                {
                    mCharacterBattleProperty[i] = new BattleProperty();
                    mCharacterBattleProperty[i].Build(nodeCharPropBranch, (BattlePropertyType)i);
                }
            }
        }

        /// <summary>
        /// Calls each built property's own Reset. Unlike Init, it keeps the table and its objects.
        /// </summary>
        public void Reset()
        {
            if (null == mCharacterBattleProperty)
            {
                return;
            }
            for (int i = 0; i < BattlePropertyCount; i++)
            {
                if (null != mCharacterBattleProperty[i])
                {
                    mCharacterBattleProperty[i].Reset();
                }
            }
        }

        /// <summary>
        /// Same walk as Reset, but calls ClearData on each built property.
        /// </summary>
        public void Clear()
        {
            if (null == mCharacterBattleProperty)
            {
                return;
            }
            for (int i = 0; i < BattlePropertyCount; i++)
            {
                if (null != mCharacterBattleProperty[i])
                {
                    mCharacterBattleProperty[i].ClearData();
                }
            }
        }

        /// <summary>  将 TClienBatProperty 转为 BattlePropertyType </summary> 
        public BattlePropertyType ToBatPropType(TClienBatProperty clientType)
        {
            // UnKnow is only the starting value; every path below overwrites it.
            BattlePropertyType retType = BattlePropertyType.UnKnow;
            switch (clientType)
            {
                // The two attack kinds map to their minimum slot. GetValueStr fetches their
                // maximum slot itself.
                case TClienBatProperty.enPhyAtk:
                    retType = BattlePropertyType.PhyMin;
                    break;
                case TClienBatProperty.enMagAtk:
                    retType = BattlePropertyType.MagMin;
                    break;
                default:
                    {
                        // Other client kinds sit two places before their battle counterparts, so a
                        // client value of 4 becomes battle type 6.
                        int tmp = (int)clientType + 2;
                        retType = (BattlePropertyType)tmp;
                         break;
                    }  
            }
           
            return retType;
        }
    }
}
