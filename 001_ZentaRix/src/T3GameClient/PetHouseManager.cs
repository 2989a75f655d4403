using System.Collections.Generic;
using Common;
using ZenraLix;
using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// The pet house: whether the player is visiting a friend's house (and whose), the pet played
    /// with, the play time left and the pets of the house shown, all counted down by the main
    /// loop; the MAGIC_WEAPON pet house messages fill it.
    /// </summary>
    public class PetHouseManager : Singleton<PetHouseManager>
    {
        public string FriendName = string.Empty;
        public ulong FriendId = 0;
        public uint PetId = 0;
        // Seconds of play left.
        public float PlayTime = 0f;

        // True while the play time left shows in red: the server said to wait before playing again.
        public bool TimeLabelIsRed = false;

        private bool mInFriendHouse = false;
        // The pets of the house shown. The panel keeps this very list, so it is refilled in place.
        private List<PetInfo> mPetInfoList = new List<PetInfo>();

        public void Init()
        {
        }

        public void Clear()
        {
            FriendName = string.Empty;
            FriendId = 0;
            PetId = 0;
            PlayTime = 0f;
            TimeLabelIsRed = false;
            mInFriendHouse = false;
            mPetInfoList.Clear();
        }

        public List<PetInfo> GetPetInfoList()
        {
            return mPetInfoList;
        }

        /// <summary>
        /// True while the player visits a friend's pet house.
        /// </summary>
        public bool GetStateInPetHouse()
        {
            return mInFriendHouse;
        }

        public void SetStateInPetHouse()
        {
            mInFriendHouse = true;
        }

        public void ClearStateInPetHouse()
        {
            mInFriendHouse = false;
        }

        /// <summary>
        /// Ticked by the main loop about every 30 frames with the time since the last tick.
        /// </summary>
        public void OnUpdate(float deltaTime)
        {
            if (PlayTime > 0f)
            {
                PlayTime -= deltaTime;
                if (PlayTime < 0f)
                {
                    PlayTime = 0f;
                    TimeLabelIsRed = false;
                }
            }

            for (int i = 0; i < mPetInfoList.Count; ++i)
            {
                PetInfo info = mPetInfoList[i];
                if (info != null && info.PetState == PetState.Hatch && info.PetHatchTimeLeft > 0f)
                {
                    info.PetHatchTimeLeft -= deltaTime;
                    if (info.PetHatchTimeLeft < 0f)
                    {
                        info.PetHatchTimeLeft = 0f;
                    }
                }
            }
        }

        /// <summary>
        /// The player walked off: the house pet picked for the pet menu is no longer picked.
        /// </summary>
        public void OnPlayerMove()
        {
            PetId = 0;
        }

        /// <summary>
        /// Asks the server for the swallow preview of the house pet picked (PetId), with no vice
        /// pets; the answer fills PetSwallowManager's preview. Only in the player's own house.
        /// </summary>
        public void SendTrySwallow()
        {
            if (PetId == 0 || mInFriendHouse)
            {
                return;
            }
            LorvoNor.MsgMagicWeapon.SendTrySwallow(PetId, new ulong[0]);
        }

        /// <summary>
        /// INFOS_EX: the whole house, as play seconds left then a count and that many pets. It
        /// replaces the list shown.
        /// </summary>
        public void getPetListInfo(ref BitMemStream impulse)
        {
            uint playTime = 0;
            impulse.Serial(ref playTime);
            PlayTime = playTime;
            if (playTime == 0)
            {
                TimeLabelIsRed = false;
            }

            uint count = 0;
            impulse.Serial(ref count);
            mPetInfoList.Clear();
            for (uint i = 0; i < count; ++i)
            {
                PetInfo info = new PetInfo();
                info.Serial(ref impulse);
                mPetInfoList.Add(info);
            }
            FlushPanel();
        }

        /// <summary>
        /// ADD_PET_EX: one pet (a new egg or pet) joins the house.
        /// </summary>
        public void OnRecvAddPetInfo(ref BitMemStream impulse)
        {
            PetInfo info = new PetInfo();
            info.Serial(ref impulse);
            SetPetInfo(info);
            FlushPanel();
        }

        /// <summary>
        /// REMOVE_PET: the pet of that id leaves the house.
        /// </summary>
        public void OnRecvRemovePetInfo(ref BitMemStream impulse)
        {
            ulong petId = 0;
            impulse.SerialUInt64(ref petId);
            RemovePetInfo(petId);
            FlushPanel();
        }

        /// <summary>
        /// HATCHFINISH_EX: the egg hatched; the grown pet comes in full and takes the egg's place.
        /// </summary>
        public void OnHatchFinish(ref BitMemStream impulse)
        {
            PetInfo info = new PetInfo();
            info.Serial(ref impulse);
            info.PetState = PetState.Normal;
            info.PetHatchTimeLeft = 0f;
            SetPetInfo(info);
            FlushPanel();
        }

        /// <summary>
        /// BROADCAST_SWALLOW_PET_EX: a pet of the house swallowed others: the pet as it is now,
        /// then a count and the ids of the pets swallowed, which leave the house.
        /// </summary>
        public void OnBroadcastSwallowPetInfo(ref BitMemStream impulse)
        {
            PetInfo info = new PetInfo();
            info.Serial(ref impulse);
            SetPetInfo(info);

            uint count = 0;
            impulse.Serial(ref count);
            for (uint i = 0; i < count; ++i)
            {
                ulong viceId = 0;
                impulse.SerialUInt64(ref viceId);
                RemovePetInfo(viceId);
            }
            FlushPanel();
        }

        /// <summary>
        /// BROADCAST_ADVANCE_PET_EX: a pet advanced (new sheet, level, score); it comes in full.
        /// </summary>
        public void OnBroadcastAdvancePetInfo(ref BitMemStream impulse)
        {
            OnRecvPetChanged(ref impulse);
        }

        /// <summary>
        /// BROADCAST_ACTIVE_PET_EX: a pet was activated; it comes in full.
        /// </summary>
        public void OnBroadcastActivePetInfo(ref BitMemStream impulse)
        {
            OnRecvPetChanged(ref impulse);
        }

        /// <summary>
        /// BROADCAST_PET_CHANGED: any other change of a pet; it comes in full.
        /// </summary>
        public void OnBroadcastPetChanged(ref BitMemStream impulse)
        {
            OnRecvPetChanged(ref impulse);
        }

        /// <summary>
        /// PLAY_PET_SUCCESS: the visitor played with the pet of that id; the seconds until the
        /// next play follow. That pet can no longer be played with.
        /// </summary>
        public void OnPlayPetSuccess(ref BitMemStream impulse)
        {
            ulong petId = 0;
            impulse.SerialUInt64(ref petId);
            uint playTime = 0;
            impulse.Serial(ref playTime);
            PlayTime = playTime;
            TimeLabelIsRed = false;

            PetInfo info = FindPetInfo(petId);
            if (info != null)
            {
                info.CanPlay = false;
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETouchPetSuccess);
        }

        /// <summary>
        /// READY_FOR_PLAY: the play time left (seconds); playing is allowed once it runs out.
        /// </summary>
        public void OnReadyForPlay(ref BitMemStream impulse)
        {
            uint playTime = 0;
            impulse.Serial(ref playTime);
            PlayTime = playTime;
            TimeLabelIsRed = false;
        }

        /// <summary>
        /// WAIT_FOR_PLAY: the player must wait the seconds sent before playing again; the time
        /// left shows in red until then.
        /// </summary>
        public void OnWaitForPlay(ref BitMemStream impulse)
        {
            uint playTime = 0;
            impulse.Serial(ref playTime);
            PlayTime = playTime;
            TimeLabelIsRed = playTime > 0;
        }

        /// <summary>
        /// FLUSH_PLAY_FX: whether the pets of the house can be played with, for all of them.
        /// </summary>
        public void setAllPetCanPlay(ref BitMemStream impulse)
        {
            bool canPlay = false;
            impulse.Serial(ref canPlay);
            for (int i = 0; i < mPetInfoList.Count; ++i)
            {
                if (mPetInfoList[i] != null)
                {
                    mPetInfoList[i].CanPlay = canPlay;
                }
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETouchPetSuccess);
        }

        private void OnRecvPetChanged(ref BitMemStream impulse)
        {
            PetInfo info = new PetInfo();
            info.Serial(ref impulse);
            SetPetInfo(info);
            FlushPanel();
        }

        private PetInfo FindPetInfo(ulong petId)
        {
            for (int i = 0; i < mPetInfoList.Count; ++i)
            {
                if (mPetInfoList[i] != null && mPetInfoList[i].PetId == petId)
                {
                    return mPetInfoList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Puts the pet in place of the one with its id, or at the end when the house lacks it.
        /// </summary>
        private void SetPetInfo(PetInfo info)
        {
            for (int i = 0; i < mPetInfoList.Count; ++i)
            {
                if (mPetInfoList[i] != null && mPetInfoList[i].PetId == info.PetId)
                {
                    mPetInfoList[i] = info;
                    return;
                }
            }
            mPetInfoList.Add(info);
        }

        private void RemovePetInfo(ulong petId)
        {
            for (int i = 0; i < mPetInfoList.Count; ++i)
            {
                if (mPetInfoList[i] != null && mPetInfoList[i].PetId == petId)
                {
                    mPetInfoList.RemoveAt(i);
                    return;
                }
            }
        }

        private void FlushPanel()
        {
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushPetPlayPanel);
        }

        /// <summary>
        /// The hatching effect of the house's eggs. No effect of the tree is named for hatching
        /// (no config, sheet or view gives one), so nothing plays.
        /// </summary>
        public void PlayHatchFx(float deltaTime)
        {
        }
    }
}
