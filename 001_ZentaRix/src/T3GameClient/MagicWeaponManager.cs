using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// The player's magic weapons; read from config once it is loaded (ConfigLoaded).
    /// Holds only what the start and T3MemoryManager call (Init at start, the clears when
    /// session data is dropped); the members its panels and message handlers use come with them.
    /// </summary>
    public class MagicWeaponManager : Singleton<MagicWeaponManager>
    {
        /// <summary>
        /// The most pets the player holds; the same limit as PetManager's.
        /// </summary>
        public const int MaxMagicWeaponCount = PetManager.MAXPET;

        public Int32[] mPropertyPrevie = new Int32[5];      // 进阶预览属性  0 --体质 1 --灵力 2 --力量 3 --智力 4 --身法

        public List<GameObject> m_SelectList = new List<GameObject>();//选择列表

        public void Init()
        {
        }

        public void Clear()
        {
        }
    }
}
