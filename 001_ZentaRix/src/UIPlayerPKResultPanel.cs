/*
 * Shows the outcome of a player PK from PvPManager.pkResult each time the panel opens. A win or a
 * loss switches which title images are visible and sets a localized line naming the opponent,
 * while a tie only swaps the main title's sprite. Awake caches the widgets and the main title's
 * starting sprite name. The close button rolls the window back and then leaves the dungeon when
 * the current map is not a safe land.
 */
using System;
using T3GameClient;
using UnityEngine;

//玩家PK结果面板
public class UIPlayerPKResultPanel : GameUIPanelBase
{
    /// <summary>
    /// 这个胜败的标志
    /// </summary>
    private UISprite c_SpriteTitle;
    private UISprite c_SpriteTitle1;
    private UISprite c_SpriteTitle2;
    private UISprite c_SpriteTitle3;
    private string c_SpriteTitleName;

    /// <summary>
    /// 您被XXX所败!
    //   您击败了XXX!
    /// </summary>
    private ExUIRichLabel desc;

    public UIPlayerPKResultPanel()
    {
    }

    private void Awake()
    {
        GameObject winGob = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);

        c_SpriteTitle = ObjectCommon.GetChildUISprite(winGob, "Img0");
        // Caches the starting sprite name so a win can restore it after a tie has swapped in
        // "pingju".
        c_SpriteTitleName = null != c_SpriteTitle ? c_SpriteTitle.spriteName : null;
        c_SpriteTitle1 = ObjectCommon.GetChildUISprite(winGob, "Img1");
        c_SpriteTitle2 = ObjectCommon.GetChildUISprite(winGob, "Img2");
        c_SpriteTitle3 = ObjectCommon.GetChildUISprite(winGob, "Img3");

        desc = ObjectCommon.GetChildComponent<ExUIRichLabel>(winGob, "rl0");

        GameObject tmpBtnGob = ObjectCommon.GetChild(winGob, "Btn0", false);
        if (null != tmpBtnGob)
        {
            UIEventListener tmpUIEventListener = UIEventListener.Get(tmpBtnGob);
            if (null != tmpUIEventListener)
            {
                tmpUIEventListener.onClick = OnClickCloseBtn;
            }
        }

    }

    public override void OnRemove()
    {
        c_SpriteTitle = null;
    }

    public override void OnClose()
    {
    }

    public override void OnShow(System.Object showParam = null)
    {
        FlushData2UI();
    }

    private void Close()
    {
        GameUIManager.instance.CloseWindowToRollback("player_pk_panel");
    }

    private void FlushData2UI()
    {
        // pkResult is cast to Common.PvPResult. A value other than Win, Loss or Tie leaves the
        // widgets as they are.
        switch ((Common.PvPResult)PvPManager.GetInstance().pkResult)
        {
            case Common.PvPResult.Win:
                c_SpriteTitle.spriteName = c_SpriteTitleName;
                c_SpriteTitle.gameObject.SetActive(true);
                c_SpriteTitle1.gameObject.SetActive(true);
                c_SpriteTitle2.gameObject.SetActive(false);
                c_SpriteTitle3.gameObject.SetActive(false);
                // The localized "challenge_pk_win" text is used as a format string that receives
                // pkPlayerName as its first argument.
                desc.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("challenge_pk_win"), PvPManager.Instance.pkPlayerName);
                break;
            case Common.PvPResult.Loss:
                c_SpriteTitle.gameObject.SetActive(false);
                c_SpriteTitle1.gameObject.SetActive(false);
                c_SpriteTitle2.gameObject.SetActive(true);
                c_SpriteTitle3.gameObject.SetActive(true);
                desc.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("challenge_pk_false"), PvPManager.Instance.pkPlayerName);
                break;
            case Common.PvPResult.Tie:
                // Only the main title's sprite changes here. Every image keeps the visibility left
                // over from an earlier show or from the prefab.
                c_SpriteTitle.spriteName = "pingju";
                break;
        }
    }

    private void OnClickCloseBtn(GameObject button)
    {
        Close();

        // LeaveDungeon runs only outside safe lands, after the panel has already been closed.
        ushort nCurMapId = T3GameClient.Singleton<GameClient>.GetInstance().MapID;
        if (!SceneManager.GetInstance().IsInSafeLand(nCurMapId))
        {
            T3GameClient.Singleton<DungeonManager>.GetInstance().LeaveDungeon();
        }
    }
}
