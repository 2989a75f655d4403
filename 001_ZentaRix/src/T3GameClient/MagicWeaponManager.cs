using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;
using BellaZo;
using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// The player's magic weapons; read from config once it is loaded (ConfigLoaded).
    /// The weapons are the entries MAGIC_WEAPON:0 .. MAGIC_WEAPON__COUNT - 1 of the server database
    /// (see MagicWeapon); the branch's own leaves :ACTIVE_ID and :VICE_ID hold the ids of the
    /// weapon in battle (host, 主法宝) and of the vice weapon (副法宝), 0 when none. The select
    /// lists hand the weapons to the choose screens as SelectUnit (TSelectMW, mPetId = weapon id).
    /// </summary>
    public class MagicWeaponManager : Singleton<MagicWeaponManager>
    {
        /// <summary>
        /// The most pets the player holds; the same limit as PetManager's.
        /// </summary>
        public const int MaxMagicWeaponCount = PetManager.MAXPET;

        public Int32[] mPropertyPrevie = new Int32[5];      // 进阶预览属性  0 --体质 1 --灵力 2 --力量 3 --智力 4 --身法

        public List<GameObject> m_SelectList = new List<GameObject>();//选择列表

        /// <summary>
        /// The weapon the fabao panels show and work on; null when none is chosen.
        /// </summary>
        public MagicWeapon m_CurWeapon = null;

        /// <summary>
        /// Which slot the choose screen fills: true the host (主法宝), false the vice (副法宝).
        /// </summary>
        public bool m_IsHostOrVice = false;

        // One per database entry, in entry order; entries with :ID 0 are empty.
        private List<MagicWeapon> mMagicWeapons = new List<MagicWeapon>();
        private long mActiveIdLeaf = 0;
        private long mViceIdLeaf = 0;
        // A change under MAGIC_WEAPON raises the adorn event, on which the fabao windows rebuild.
        private CommonObserver mBranchObserver = new CommonObserver();

        public void Init()
        {
            Load();
        }

        public void Clear()
        {
            m_CurWeapon = null;
            m_IsHostOrVice = false;
            m_SelectList.Clear();
        }

        /// <summary>
        /// 读取数据库: entries are read from child nodes "0", "1", ... up to MAGIC_WEAPON__COUNT;
        /// reading stops at the first missing node.
        /// </summary>
        private void Load()
        {
            mMagicWeapons.Clear();
            mActiveIdLeaf = 0;
            mViceIdLeaf = 0;

            long magicWeaponBranch = Singleton<DBRoot>.GetInstance().GetServerDBBranch("MAGIC_WEAPON");
            if (!DBRoot.CheckBranchNode(magicWeaponBranch))
            {
                return;
            }

            mBranchObserver.OnUpdateChanges = () => Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMagicWeaponAdorn);
            Singleton<DBRoot>.GetInstance().AddBranchObserver(magicWeaponBranch, mBranchObserver);
            mActiveIdLeaf = Singleton<DBRoot>.GetInstance().GetLeaf(magicWeaponBranch, ":ACTIVE_ID");
            mViceIdLeaf = Singleton<DBRoot>.GetInstance().GetLeaf(magicWeaponBranch, ":VICE_ID");

            for (int i = 0; i < DBNodeCount.MAGIC_WEAPON__COUNT; ++i)
            {
                long branch = Singleton<DBRoot>.GetInstance().GetBranch(magicWeaponBranch, i.ToString());
                if (!DBRoot.CheckBranchNode(branch))
                {
                    break;
                }

                MagicWeapon magicWeapon = new MagicWeapon();
                magicWeapon.Build(branch);
                mMagicWeapons.Add(magicWeapon);
            }
        }

        /// <summary>
        /// The player's weapon with this id; null for 0 or an id no entry holds.
        /// </summary>
        public MagicWeapon GetMagicWeapnById(ulong id)
        {
            if (id == 0)
            {
                return null;
            }

            for (int i = 0; i < mMagicWeapons.Count; ++i)
            {
                if (mMagicWeapons[i].GetId() == id)
                {
                    return mMagicWeapons[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Id of the weapon in battle (host); 0 when none.
        /// </summary>
        public ulong GetActiveMagicWeaponId()
        {
            if (mActiveIdLeaf == 0)
            {
                return 0;
            }
            return (ulong)Singleton<DBRoot>.GetInstance().GetValue64(mActiveIdLeaf);
        }

        /// <summary>
        /// The weapon in battle (host, 主法宝); null when none.
        /// </summary>
        public MagicWeapon GetActiveMagicWeapon()
        {
            return GetMagicWeapnById(GetActiveMagicWeaponId());
        }

        /// <summary>
        /// The vice weapon (副法宝); null when none.
        /// </summary>
        public MagicWeapon GetViceMagicWeapon()
        {
            if (mViceIdLeaf == 0)
            {
                return null;
            }
            return GetMagicWeapnById((ulong)Singleton<DBRoot>.GetInstance().GetValue64(mViceIdLeaf));
        }

        /// <summary>
        /// True when the weapon is the host or the vice weapon.
        /// </summary>
        public bool IsEquiped(ulong id)
        {
            if (id == 0)
            {
                return false;
            }

            if (id == GetActiveMagicWeaponId())
            {
                return true;
            }

            return mViceIdLeaf != 0 && id == (ulong)Singleton<DBRoot>.GetInstance().GetValue64(mViceIdLeaf);
        }

        /// <summary>
        /// What can be done to the weapon: below its sheet's max level it can still swallow; at the
        /// max level it can advance (化形) when its sheet names an advance sheet that exists.
        /// TMWS_Invalid when the weapon or its sheet is missing.
        /// </summary>
        public TMagicWeaponState GetMagicWeaponState(ulong id)
        {
            MagicWeapon magicWeapon = GetMagicWeapnById(id);
            if (magicWeapon == null)
            {
                return TMagicWeaponState.TMWS_Invalid;
            }

            MagicWeaponSheet sheet = magicWeapon.GetSheet();
            if (sheet == null)
            {
                return TMagicWeaponState.TMWS_Invalid;
            }

            if (magicWeapon.GetLevel() < sheet.GetMaxLevel())
            {
                return TMagicWeaponState.CanSwallow;
            }

            string advanceSheet = sheet.GetAdvanceSheet();
            if (string.IsNullOrEmpty(advanceSheet)
                || null == Singleton<SheetManager>.GetInstance().GetMagicWeaponSheet(advanceSheet))
            {
                return TMagicWeaponState.CannotAdvance;
            }

            return TMagicWeaponState.CanAdvance;
        }

        /// <summary>
        /// Every weapon; the one in battle is marked e_Adorn, the others e_Unload.
        /// </summary>
        public List<SelectUnit> GetSelectMagicWeaponList()
        {
            return BuildSelectList(EWeaponFilter.All);
        }

        /// <summary>
        /// Weapons that can be sent into battle as host or vice: those that are neither.
        /// </summary>
        public List<SelectUnit> GetSelectActiveMagicWeaponList()
        {
            return BuildSelectList(EWeaponFilter.NotEquiped);
        }

        /// <summary>
        /// Weapons that can join a formation as deputy: all but the one in battle.
        /// </summary>
        public List<SelectUnit> GetSelectDeputyMagicWeaponList()
        {
            return BuildSelectList(EWeaponFilter.NotActive);
        }

        /// <summary>
        /// Weapons that m_CurWeapon can swallow: neither host nor vice, and not m_CurWeapon itself.
        /// </summary>
        public List<SelectUnit> GetSwollowSelectMagicWeaponList()
        {
            return BuildSelectList(EWeaponFilter.SwallowFood);
        }

        /// <summary>
        /// Weapons that can be broken down: neither host nor vice, and their sheet allows it.
        /// </summary>
        public List<SelectUnit> GetResolveSelectMagicWeaponList()
        {
            return BuildSelectList(EWeaponFilter.Resolvable);
        }

        /// <summary>
        /// Weapons that can be fostered: every weapon.
        /// </summary>
        public List<SelectUnit> GetSelectFosterMagicWeaponList()
        {
            return BuildSelectList(EWeaponFilter.All);
        }

        /// <summary>
        /// Every weapon, for the choose screens not named above.
        /// </summary>
        public List<SelectUnit> GetSelectOhterMagicWeaponList()
        {
            return BuildSelectList(EWeaponFilter.All);
        }

        private enum EWeaponFilter
        {
            All,
            NotEquiped,
            NotActive,
            SwallowFood,
            Resolvable,
        }

        private List<SelectUnit> BuildSelectList(EWeaponFilter filter)
        {
            List<SelectUnit> list = new List<SelectUnit>();
            ulong activeId = GetActiveMagicWeaponId();

            for (int i = 0; i < mMagicWeapons.Count; ++i)
            {
                MagicWeapon magicWeapon = mMagicWeapons[i];
                ulong id = magicWeapon.GetId();
                if (id == 0)
                {
                    continue;
                }

                switch (filter)
                {
                    case EWeaponFilter.NotEquiped:
                        if (IsEquiped(id))
                        {
                            continue;
                        }
                        break;
                    case EWeaponFilter.NotActive:
                        if (id == activeId)
                        {
                            continue;
                        }
                        break;
                    case EWeaponFilter.SwallowFood:
                        if (IsEquiped(id) || magicWeapon == m_CurWeapon)
                        {
                            continue;
                        }
                        break;
                    case EWeaponFilter.Resolvable:
                        {
                            if (IsEquiped(id))
                            {
                                continue;
                            }
                            MagicWeaponSheet sheet = magicWeapon.GetSheet();
                            if (sheet == null || !sheet.ResolveFlag())
                            {
                                continue;
                            }
                        }
                        break;
                    default:
                        break;
                }

                SelectUnit unit = new SelectUnit();
                unit.mType = SelectType.TSelectMW;
                unit.mPetId = id;
                unit.mOpType = (id == activeId) ? EMagicOpType.e_Adorn : EMagicOpType.e_Unload;
                list.Add(unit);
            }

            return list;
        }

        /// <summary>
        /// Reads the reply to MsgMagicWeapon.SendRequirHelp: a count, then per lent weapon its sheet
        /// id, level and owner id. No panel shows the lent weapons, so none is kept.
        /// </summary>
        public void BuildFakeMWListEx(ref BitMemStream impulse)
        {
            uint count = 0;
            impulse.Serial(ref count);
            for (uint i = 0; i < count; ++i)
            {
                uint sheetId = 0;
                byte level = 0;
                ulong owner = 0;
                impulse.Serial(ref sheetId);
                impulse.Serial(ref level);
                impulse.SerialUInt64(ref owner);
            }
        }

        /// <summary>
        /// The server broke the chosen weapons down; they are gone from the database, so the
        /// break-down screen reloads (GEResolvePetResult, as for the Dalrotec reply).
        /// </summary>
        public void ResolveReuslt(ref BitMemStream impulse)
        {
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEResolvePetResult);
        }
    }
}
