using System;
using System.Collections.Generic;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// Keeps the state hints shown to the player (new mail, worn equipment, a dead pet, a running
    /// match or activity ...), one per kind, newest first. The skill select window lists them and
    /// a click on one opens the window that deals with it.
    /// </summary>
    public class StateTipManager : Singleton<StateTipManager>
    {
        public class StateElement
        {
            public StateTipType mType;
            public StateTipStatus mStatus;
            public uint mParam;
            public string mDescription = string.Empty;
            public string mAtlas = string.Empty;
            public string mIcon = string.Empty;
        }

        private const string IconAtlas = "icon_ui";

        private List<StateElement> mStateTipList = new List<StateElement>();

        public void Init()
        {
            mStateTipList.Clear();
        }

        public void Reset()
        {
            mStateTipList.Clear();
        }

        public List<StateElement> GetStateTipList()
        {
            return mStateTipList;
        }

        public void ChangeState(bool show, StateTipType type, StateTipStatus status, int param)
        {
            ChangeState(show, type, status, (uint)param);
        }

        /// <summary>
        /// Shows (or replaces) the hint of this kind, or takes it away. param carries what the hint
        /// is about, such as an activity's sheet id.
        /// </summary>
        public void ChangeState(bool show, StateTipType type, StateTipStatus status, uint param = 0)
        {
            RemoveState(type);
            if (!show)
            {
                return;
            }
            StateElement element = new StateElement();
            element.mType = type;
            element.mStatus = status;
            element.mParam = param;
            element.mDescription = GalsaTix.StringManagerParser.instance().GetStaticStringVal("StateTip" + type.ToString() + status.ToString());
            element.mAtlas = IconAtlas;
            element.mIcon = "StateTip" + type.ToString();
            mStateTipList.Insert(0, element);
        }

        /// <summary>
        /// Opening the mail window takes the new-mail hint away.
        /// </summary>
        public void OmRemoveMailState()
        {
            RemoveState(StateTipType.NewMail);
        }

        /// <summary>
        /// Opens the window that deals with the hint; false when the hint has no window.
        /// </summary>
        public bool HandleStateTipEvent(StateElement element)
        {
            if (element == null)
            {
                return false;
            }
            string window = null;
            switch (element.mType)
            {
                case StateTipType.NewMail:
                    window = "mail_panel";
                    break;
                case StateTipType.EquipEnduranceFix:
                    window = "equip_repair_panel";
                    break;
                case StateTipType.PetDie:
                    window = "player_pet_panel";
                    break;
                case StateTipType.MultiPveActivity:
                case StateTipType.BattlefieldActivity:
                case StateTipType.GroupBattle:
                case StateTipType.CrossGroupBattle:
                case StateTipType.GroupBoss:
                    window = "activity_panel";
                    break;
                case StateTipType.ShilianRush:
                    window = "patasweep_panel";
                    break;
                case StateTipType.NewServer:
                    window = "welfare_panel";
                    break;
                case StateTipType.Guidance:
                    window = "guidance_note_panel";
                    break;
                default:
                    break;
            }
            if (window == null)
            {
                return false;
            }
            GameUIManager.instance.ShowWindow(window, true);
            return true;
        }

        private void RemoveState(StateTipType type)
        {
            for (int i = mStateTipList.Count - 1; i >= 0; i--)
            {
                if (mStateTipList[i].mType == type)
                {
                    mStateTipList.RemoveAt(i);
                }
            }
        }
    }
}
