/*
 * Builds one row of the tower-layer list, showing a layer's background, label, cleared marker and
 * up to three award items, and reports clicks to the panel. The list view calls OnInitItem for
 * each row. That method reads the manager's config for the current difficulty and the reached
 * wave, then fills the row. The selected row raises GESelectClimbTowerChange with its layer, and
 * the panel's FlushRightUI redraws the right side from it.
 */
using ZentaRix;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using BellaZo;

public partial class CClimbTowerPanel
{
    public class ClimbTowerLayerItem : UIListItem
    {
        private GameObject m_LayerGo;
        private PBTower m_PBTower;
        private UIButton m_Btn;
        private bool m_IsOpen ;
        private GameObject m_FinishGo;
        private UISprite m_BgSp;
        private UILabel m_CurLayerLabel;
        private int m_CurLayer;//本次试练之旅达到的层数
        private GameObject m_SelectGo;
        private UIGameItemEx2[] m_Awards = new UIGameItemEx2[3];
        GameObject m_AwardObj;
        void Awake()
        {
            m_Btn = gameObject.GetComponent<UIButton>();
            if (m_Btn != null)
            {
                EventDelegate.Set(m_Btn.onClick, OnClickLayerBtn);
            }
            m_FinishGo = ObjectCommon.GetChild(gameObject, "finish");
            m_BgSp = ObjectCommon.GetChildUISprite(gameObject, "bg");
            m_CurLayerLabel = ObjectCommon.GetChildUILabel(gameObject, "name");

            m_SelectGo = ObjectCommon.GetChild(gameObject, "select");
            if (m_SelectGo != null)
            {
                m_SelectGo.gameObject.SetActive(false);
            }
            m_AwardObj = ObjectCommon.GetChild(gameObject, "award");
            if (m_AwardObj != null)
            {
                for (int i = 0, count = m_Awards.Length; i < count; i++)
                {
                    // Slots are found as "it0" to "it2" under the row itself, not under the award
                    // container; an existing UIGameItemEx2 is reused, otherwise one is added.
                    GameObject obj = ObjectCommon.GetChild(gameObject, string.Format("it{0}", i));
                    m_Awards[i] = obj.GetComponent<UIGameItemEx2>();
                    if (m_Awards[i] == null)
                    {
                        m_Awards[i] = obj.AddComponent<UIGameItemEx2>();
                    }
                    if( m_Awards[i]!= null)
                    {
                        m_Awards[i].gameObject.SetActive(false);
                    }
                }
                // Everything stays hidden until ShowAwardItem finds at least one valid award.
                m_AwardObj.gameObject.SetActive(false);
            }
                
        }

        public override void SetSelect(bool state)
        {
            if (m_SelectGo != null)
            {
                m_SelectGo.SetActive(state);
            }
        }

        override public void OnInitItem()
        {
            int curArriveLayer = 0;
            
            curArriveLayer = CClimbTowerManager.Instance.m_CurTowerWave;
            List<PBTower> towerList = CClimbTowerManager.Instance.GetTowerList(CClimbTowerManager.Instance.m_CurDiffcult);
            // mIndex is the row's position, and InitUI sized the list to the tower list; a row
            // with a null config entry keeps whatever it showed before.
            if(mIndex>= towerList.Count || towerList[mIndex] == null)
            {
                return;
            }
            // The layer number comes from the row position, not from the config's layer field, so
            // index 4 becomes layer 5.
            m_CurLayer = mIndex + 1;
            m_PBTower = towerList[mIndex];

            // With a reached wave of 4, layers 5 and up are open, and layers 1 to 4 show the
            // finish marker.
            if(m_CurLayer > curArriveLayer)
            {
                m_IsOpen = true;
            }
            else
            {
                m_IsOpen = false;
            }
            
            if(m_FinishGo != null)
            {
                m_FinishGo.SetActive(!m_IsOpen);
            }
            if(m_BgSp!=null)
            {
                m_BgSp.spriteName = m_PBTower.img;
            }
            if(m_CurLayerLabel != null)
            {
                m_CurLayerLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("CurLayer"),m_CurLayer);
            }
            ShowAwardItem();
            // The pre-selected row raises the selection event itself, so the right side fills when
            // the list is built, without a click.
            if (mIndex == mSelectIndex)
            {
                OnClickLayerBtn();
                SetSelect(true);
            }
            else
            {
                SetSelect(false);
            }
        }

        public void OnClickLayerBtn()
        {
            // The layer goes in first and the open flag second, the order in which the panel's
            // OnSelectClimbTowerChange reads them.
            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GESelectClimbTowerChange);
            if (eve != null)
            {
                eve.AddParameter(m_CurLayer);
                eve.AddParameter(m_IsOpen);

            }
            // Marks this row as selected in the owning list view after the event is queued.
            base.listView.SetSelectByIndex(mIndex);
        }

        private void ShowAwardItem()
        {
            // A name with no matching item sheet gives null, and its slot is then cleared and
            // hidden.
            ItemSheet item1 = SheetManager.GetInstance().GetSheetByName(m_PBTower.award1) as ItemSheet;
            ItemSheet item2 = SheetManager.GetInstance().GetSheetByName(m_PBTower.award2) as ItemSheet;
            ItemSheet item3 = SheetManager.GetInstance().GetSheetByName(m_PBTower.award3) as ItemSheet;
            List<ItemSheet> itemList = new List<ItemSheet>();
            itemList.Add(item1);
            itemList.Add(item2);
            itemList.Add(item3);

            int validItemCount = 0;
            for (int i = 0; i < itemList.Count; i++)
            {
                if(m_Awards[i] == null)
                {
                    continue;
                }
                if(itemList[i] != null)
                {
                    m_Awards[i].gameObject.SetActive(true);
                    m_Awards[i].Clear();
                    m_Awards[i].SetSheet(itemList[i]);
                    validItemCount++;
                }
                else
                {
                    m_Awards[i].Clear();
                    m_Awards[i].gameObject.SetActive(false);
                }
            }
            if (m_AwardObj != null)
            {
                // The award container shows only when at least one of the three lookups found a
                // sheet.
                m_AwardObj.gameObject.SetActive(!(validItemCount <= 0));
            }
        }
    }

}
