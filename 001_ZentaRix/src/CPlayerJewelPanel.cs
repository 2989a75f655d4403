/*
 * Shows another character's equipment and the gems inlaid in it. On show, the panel registers for
 * GEOtherJewelStateChange and sends a gem-state request for the user ID held by OtherCharManager.
 * When that event fires, PlushInlayUI rebuilds the list with ten UIPlayerJewelItem rows. Each row
 * maps its list index through two parallel arrays to an equipment slot and a gem slot type. It
 * then shows the equipped item, or a default tag when the slot is empty, and fills six
 * PlayerGemItem cells from OtherCharManager's gem state. OnClose removes the listener again.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ZentaRix;
using Common;
using T3GameClient;
using BellaZo;
using System.Text;


internal class CPlayerJewelPanel : GameUIPanelBase
{
    /// <summary>
    /// Row count for the list; it equals the length of both lookup arrays in UIPlayerJewelItem, so
    /// every added row index finds an entry.
    /// </summary>
    private const int c_InlayEquipNumber = 10;

    public GameObject m_TemplateObj = null;
    
    public UIListView m_EquipListView = null;
    
    /// <summary>
    /// True while OnStateChanged is registered, so SetEventListen can skip a repeated add or
    /// remove.
    /// </summary>
    bool mEveListen = false;

    public CPlayerJewelPanel()
    {
    }

    public override void OnReflectionInit()
    {
        base.OnStart();
    }

    public override void OnShow(System.Object showParam = null)
    {
        // Listening starts before the request is sent, so the state-change event that follows the
        // reply reaches OnStateChanged.
        SetEventListen(true);

        uint uid = Singleton<OtherCharManager>.GetInstance().GetUserID();
        Singleton<GemSlotManager>.GetInstance().SendGemStateRequest(uid);

        PlushAllUI();
    }
    
    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_TemplateObj = null;

        if (m_EquipListView != null)
            m_EquipListView.Clear();
        m_EquipListView = null;
    }

    public override void GetRollbackdata(ref System.Object data)
    {

    }

    /// <summary>
    /// Does nothing when the requested state equals the current one, so the handler is never added
    /// twice or removed when absent.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOtherJewelStateChange, OnStateChanged);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEOtherJewelStateChange, OnStateChanged);
            mEveListen = false;
        }
    }

    void PlushAllUI()
    {
    }

    /// <summary>
    /// Rebuilds only when OtherCharManager has an equipment list. The list is not handed to the
    /// rows; each row fetches its own slot's item.
    /// </summary>
    void PlushInlayUI()
    {
        List<PBMsgItem> equiplist = Singleton<OtherCharManager>.GetInstance().GetEquipList();
        if (equiplist != null && m_EquipListView != null)
        {
            // Clearing first keeps rows from piling up when the state-change event arrives more
            // than once.
            m_EquipListView.Clear();
            m_EquipListView.AddItem<UIPlayerJewelItem>(c_InlayEquipNumber, false);
        }
    }

    void OnStateChanged(ClientEvent eve)
    {
        PlushInlayUI();
    }

    public class UIPlayerJewelItem : UIListItem
    {
        /// <summary>
        /// Parallel tables indexed by row: row 0 reads equipment slot 12 with GemSlotWeapon, and
        /// row 2 reads slot 11 with GemSlotShield. Both must keep the same length and order.
        /// </summary>
        private int[] mEquipItemSolt = new int[] { 12, 1, 11, 5, 6, 7, 9, 13, 15, 18 };
        private TGemSlotType[] mGemSlotType = new TGemSlotType[] { TGemSlotType.GemSlotWeapon, TGemSlotType.GemSlotHead, TGemSlotType.GemSlotShield, TGemSlotType.GemSlotNecklace, TGemSlotType.GemSlotChest, TGemSlotType.GemSlotArms, TGemSlotType.GemSlotWristR, TGemSlotType.GemSlotFingerL, TGemSlotType.GemSlotLegs, TGemSlotType.GemSlotFeet };

        private const int c_InlayGemNumber = 6;

        private PBMsgItem m_PBMsgItem = null;
        private GameObject m_CurrentEquipItem = null;
        private UIGameItemEx2 m_CurrentEquipUIItem = null;
        private UILabel m_EquipNameLabel = null;

        /// <summary>
        /// One cell per child object named J1 to J6.
        /// </summary>
        private PlayerGemItem[] m_InlayGenItem = new PlayerGemItem[c_InlayGemNumber];
        private StringBuilderEx m_InlayStrBuilder = new StringBuilderEx(32);
        
        /// <summary>
        /// Hides the add marker and button under J0 and under each gem cell. Ensures J0/t0 has a
        /// UIGameItemEx2 and keeps it as the equipment view.
        /// </summary>
        void Awake()
        {
            if (gameObject == null)
                return;

            GameObject tmpObj = ObjectCommon.GetChild(gameObject, "J0/add");
            if (tmpObj != null)
                tmpObj.SetActive(false);

            tmpObj = ObjectCommon.GetChild(gameObject, "J0/Btn0");
            if (tmpObj != null)
                tmpObj.SetActive(false);

            m_CurrentEquipItem = ObjectCommon.GetChild(gameObject, "J0/t0");
            if (m_CurrentEquipItem.GetComponent<UIGameItemEx2>() == null)
                m_CurrentEquipItem.AddComponent<UIGameItemEx2>();
            m_CurrentEquipUIItem = m_CurrentEquipItem.GetComponent<UIGameItemEx2>();

            for (int i = 0; i < c_InlayGemNumber; ++i)
            {
                // Resetting the length makes each pass build only the current name: i = 0 gives
                // "J1" and i = 5 gives "J6".
                m_InlayStrBuilder.Length = 0;
                m_InlayStrBuilder.AppendFormat("J{0}", i + 1);

                // A cell is created even if its child is missing. Init then returns early, and
                // FillGem on that cell only records the values it is given.
                m_InlayGenItem[i] = new PlayerGemItem();
                GameObject tmp = ObjectCommon.GetChild(gameObject, m_InlayStrBuilder.ToString());
                m_InlayGenItem[i].Init(tmp);

                if (tmp != null)
                {
                    tmpObj = ObjectCommon.GetChild(tmp, "add");
                    if (tmpObj != null)
                        tmpObj.SetActive(false);

                    tmpObj = ObjectCommon.GetChild(tmp, "Btn0");
                    if (tmpObj != null)
                        tmpObj.SetActive(false);
                }
            }

            m_EquipNameLabel = ObjectCommon.GetChildUILabel(gameObject, "l");
            if (m_EquipNameLabel != null)
                m_EquipNameLabel.text = string.Empty;
         }

        /// <summary>
        /// Clears the equipment view and each gem cell before dropping the references.
        /// </summary>
        void OnDestroy()
        {
            if (m_CurrentEquipUIItem != null)
                m_CurrentEquipUIItem.Clear();
            m_CurrentEquipUIItem = null;

            m_PBMsgItem = null;
            
            if (m_InlayGenItem != null)
            {
                foreach (PlayerGemItem each in m_InlayGenItem)
                {
                    if (each != null)
                        each.Clear();
                }
            }
            m_InlayGenItem = null;

            m_CurrentEquipItem = null;
            m_CurrentEquipUIItem = null;
            m_EquipNameLabel = null;
        }

        public override void OnInitItem()
        {
            // Exits if Awake found no equipment view.
            if (m_CurrentEquipUIItem == null)
                return;

            // Indices outside 0 to 9 fail this check, so such a row shows nothing.
            if (mIndex > -1 && mIndex < mEquipItemSolt.Length && mIndex < mGemSlotType.Length)
            {
                int slotIndex = mEquipItemSolt[mIndex];
                TGemSlotType gemSlotType = mGemSlotType[mIndex];
                // Gems are filled before the item lookup, so cells update whether or not the slot
                // holds an item.
                ShowEquipGem(gemSlotType);

                m_PBMsgItem = Singleton<OtherCharManager>.GetInstance().GetMsgItemBySlot(slotIndex);

                // With an item and its slot info, the row shows the item and colours the name by
                // the sheet's item class. Otherwise it blanks the name, clears the view and sets
                // the default tag for the gem slot type.
                if (m_PBMsgItem != null && m_PBMsgItem.slot_info != null)
                {
                    m_CurrentEquipUIItem.SetMsgItem(m_PBMsgItem);
                    ItemSheet itemsheet = Singleton<SheetManager>.GetInstance().GetSheetByID(m_PBMsgItem.slot_info.sheet_id) as ItemSheet;
                    
                    if (m_EquipNameLabel != null)
                    {
                        m_EquipNameLabel.text = itemsheet.m_Name;
                        Singleton<UIToolTipManagerEx>.GetInstance().SetLabelColor(m_EquipNameLabel, itemsheet.ItemClass);
                    }
                }
                else
                {
                    if (m_EquipNameLabel != null)
                        m_EquipNameLabel.text = string.Empty;
                    m_CurrentEquipUIItem.Clear();
                    m_CurrentEquipUIItem.SetDefultWeaponTag(gemSlotType);
                }
            }
        }

        /// <summary>
        /// Queries OtherCharManager for each of the six cells, keyed by the slot type cast to uint
        /// and the cell position j. With no state, the cell is filled as disabled with sheet 0.
        /// With a state, the cell takes the state's own gem_index instead of j.
        /// </summary>
        private void ShowEquipGem(TGemSlotType gemSlotType)
        {
            TGemSlotType i = gemSlotType;
            for (byte j = 0; j < m_InlayGenItem.Length; ++j)
            {
                if (m_InlayGenItem[j] == null)
                    continue;

                PBGemState pbGem = Singleton<OtherCharManager>.Instance.GetGem((uint)i, j);
                if (pbGem == null)
                {
                    m_InlayGenItem[j].FillGem(i, j, false, false, 0);
                }
                else
                {
                    m_InlayGenItem[j].FillGem(i, (byte)pbGem.gem_index, pbGem.gem_enable, pbGem.gem_unlockable, pbGem.gem_sheet);
                }
            }
        }
    }

    //gem
    public class PlayerGemItem
    {
        private UISprite mLockSprite = null;
        private UISprite mAddSprite = null;
        private UIGameItemEx2 mGemItem = null;
        private TGemSlotType mGemSlotType;
        private UILabel mGemName = null;
        private ItemSheet mItemSheet = null;

        private byte mIndex = 0;
        private bool mEnable = false;


        public void Clear()
        {
            mLockSprite = null;
            mAddSprite = null;
            if (mGemItem != null)
                mGemItem.Clear();
            mGemItem = null;
            mGemName = null;
            mItemSheet = null;
        }

        /// <summary>
        /// Looks for the it0 child. It always adds a new UIGameItemEx2 there, unlike Awake, which
        /// checks for an existing one. The lock sprite starts visible and the add sprite hidden.
        /// </summary>
        public void Init(GameObject obj)
        {
            if (obj == null)
                return;

            GameObject tmp = ObjectCommon.GetChild(obj, "it0");
            if (tmp != null)
            {
                mGemItem = tmp.AddComponent<UIGameItemEx2>();
                mLockSprite = ObjectCommon.GetChildComponent<UISprite>(tmp, "ss_lock");
                if (mLockSprite != null)
                    mLockSprite.gameObject.SetActive(true);
            }


            mAddSprite = ObjectCommon.GetChildComponent<UISprite>(obj, "add");
            if (mAddSprite != null)
                mAddSprite.gameObject.SetActive(false);
        }

        /// <summary>
        /// Records the values, clears the view and shows the lock whenever the gem is not enabled.
        /// A disabled cell stops there with an empty view. An enabled cell loads its sheet and
        /// shows it only when both the view and the sheet exist.
        /// </summary>
        public void FillGem(TGemSlotType gemSlotType, byte index, bool enable, bool unLockable, uint sheetID)
        {
            mGemSlotType = gemSlotType;
            mIndex = index;
            mEnable = enable;

            if (mGemItem != null)
                mGemItem.Clear();

            if (mLockSprite != null)
                mLockSprite.gameObject.SetActive(!enable);

            if (!mEnable)
            {
                return;
            }

            mItemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(sheetID);
            if (mGemItem == null || mItemSheet == null)
                return;
            mGemItem.SetSheet(mItemSheet, false);
            if (mGemName != null)
                mGemName.text = mItemSheet.m_Name;
        }
    }

}
