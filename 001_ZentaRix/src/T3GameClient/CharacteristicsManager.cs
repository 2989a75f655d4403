/*
 * Reads up to five character characteristic values from the server data tree and keeps each one in
 * step with its branch. Init creates a Characteristic for every "CHARACTERISTICS<n>" branch found
 * under CHARACTER_INFO. Each one attaches its own observer, so a branch change re-reads the
 * ":VALUE" leaf and then fires that characteristic's callback. RegisterCallback installs one
 * handler on all of them, and GetCharacteristic finds an entry by its type.
 */
using System.Text;
using UnityEngine;
using System.Collections.Generic;
using ZenraLix;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// Forwards branch updates to a parameterless delegate and ignores the node argument.
    /// </summary>
    public class CharacteristicsDBObserver : ZenraLix.IPropertyObserver
    {
        public delegate void UpdateChanges();

        public UpdateChanges OnUpdateChanges = null;

        public override void Update(long node)
        {
            if (null != OnUpdateChanges)
            {
                OnUpdateChanges();
            }
        }

        public override void Clear()
        {
            OnUpdateChanges = null;
        }
    }

    public class Characteristic
    {
        public delegate void CharacteristicChanged(Characteristic characteristic);

        public CharacteristicChanged OnCharacteristicChanged = null;

        /// <summary>
        /// One observer per characteristic, so each branch notifies only its own entry.
        /// </summary>
        private CharacteristicsDBObserver characteristicDBObserver = new CharacteristicsDBObserver();
        public int value;
        public CharacteristicsType type;

        /// <summary>
        /// Handle of the ":VALUE" leaf, set in Build and read on every update.
        /// </summary>
        long nodeVal = 0;

        public void Build(long nodeBranch, CharacteristicsType t)
        {
            Singleton<DBRoot>.GetInstance().AddBranchObserver(nodeBranch, characteristicDBObserver);


            // The handler is set right after the observer is attached and before the first manual
            // read below.
            this.characteristicDBObserver.OnUpdateChanges = this.UpdateChanges;
            nodeVal = Singleton<DBRoot>.GetInstance().GetLeaf(nodeBranch, ":VALUE");

            // Fills value at once. The callback is still null on a fresh object, so nothing fires
            // here, and type is only assigned afterwards.
            UpdateChanges();
            this.type = t;
        }

        public void UpdateChanges()
        {
            // The value is stored before the callback runs, so the handler sees the new number.
            value = Singleton<DBRoot>.GetInstance().GetValue32(nodeVal);

            if (null != OnCharacteristicChanged)
            {
                OnCharacteristicChanged(this);
            }
        }
    }

    /// <summary>
    /// 特征属性管理。
    /// </summary>
    public class CharacteristicsManager : Singleton<CharacteristicsManager>
    {
        private const int CharacteristicsCount = 5;

          List<Characteristic> mCharPhysicalCharacteristics = null;

        public CharacteristicsManager()
        {
        }

        /// <summary> 根据类型得到特征属性</summary>
        public Characteristic GetCharacteristic(CharacteristicsType type)
        {
            // The list is null until Init finds CHARACTER_INFO. Missing branches are not added,
            // so entries are matched by their type rather than by position.
            if ((int)type < CharacteristicsCount && mCharPhysicalCharacteristics != null)
            {
                foreach (Characteristic characteristic in mCharPhysicalCharacteristics)
                {
                    if (characteristic.type == type)
                    {
                        return characteristic;
                    }
                }
            }
            return null;
        }

        /// <summary> 注册特征属性变化的回调 </summary>
        public void RegisterCallback(Characteristic.CharacteristicChanged OnCharacteristicsChanged)
        {
            // Replaces any earlier handler on every built entry; entries created by a later Init
            // don't get it.
            if (mCharPhysicalCharacteristics != null)
            {
                foreach (Characteristic characteristics in mCharPhysicalCharacteristics)
                {
                    characteristics.OnCharacteristicChanged = OnCharacteristicsChanged;
                }
            }
        }

        public void Init()
        {
            long nodeCharInfoBranch = Singleton<DBRoot>.GetInstance().GetServerDBBranch("CHARACTER_INFO");

            if (!DBRoot.CheckBranchNode(nodeCharInfoBranch))
            {
                return;
            }

            StringBuilderEx stringBuilder = new StringBuilderEx(32);

            mCharPhysicalCharacteristics = new List<Characteristic>();

            // For i = 2 the branch is "CHARACTERISTICS2" and the entry gets type 2. Missing
            // branches add nothing.
            for (int i = 0; i < CharacteristicsCount; i++)
            {
                stringBuilder.Length = 0;
                stringBuilder.AppendFormat("{0}{1}", "CHARACTERISTICS", i.ToString());

                long nodeCharPropBranch = Singleton<DBRoot>.GetInstance().GetBranch(nodeCharInfoBranch, stringBuilder.ToString());

                if (DBRoot.CheckBranchNode(nodeCharPropBranch))
                {
                    Characteristic character = new Characteristic();
                    character.Build(nodeCharPropBranch, (CharacteristicsType)i);
                    mCharPhysicalCharacteristics.Add(character);
                }
            }
        }

        public void Reset()
        {
        }
    }
}
