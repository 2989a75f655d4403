/*
 * Drives the respawn window. Awake binds three choice buttons and two labels by path, and OnShow
 * fills the labels from UserEntity.UserRespawnInfo each time the window opens. Each button sends a
 * respawn request of its own type and then closes the window.
 */
using T3GameClient;
using ZentaRix;

/// <summary>
/// Script of resurrection_panel, shown when the server offers a respawn (DEATH:T3_RESPAWN_INFO)
/// and auto battle does not take it. Shows the price of a paid respawn and the paid and allowed
/// times from UserEntity.UserRespawnInfo; each button sends its choice as Respawn_Request.
/// </summary>
public class UIRespawn : GameUIPanelBase
{
    private ExUIButton mPayBtn;
    private ExUIButton mBackCityBtn;
    private ExUIButton mPointBtn;
    private UILabel mCostLabel;
    private UILabel mTimesLabel;

    private void Awake()
    {
        // Each widget is looked up under Anchor/Window; one that is not found stays null and is
        // skipped, so its click or its label simply does nothing.
        mPayBtn = ObjectCommon.GetChildExUIButton(gameObject, "Anchor/Window/b_pay");
        if (mPayBtn != null)
        {
            mPayBtn.OnButtonClick = OnPayClick;
        }
        mBackCityBtn = ObjectCommon.GetChildExUIButton(gameObject, "Anchor/Window/b_backcity");
        if (mBackCityBtn != null)
        {
            mBackCityBtn.OnButtonClick = OnBackCityClick;
        }
        mPointBtn = ObjectCommon.GetChildExUIButton(gameObject, "Anchor/Window/b_point");
        if (mPointBtn != null)
        {
            mPointBtn.OnButtonClick = OnPointClick;
        }
        mCostLabel = ObjectCommon.GetChildComponent<UILabel>(gameObject, "Anchor/Window/cost");
        mTimesLabel = ObjectCommon.GetChildComponent<UILabel>(gameObject, "Anchor/Window/times");
    }

    public override void OnShow(object showParam = null)
    {
        RespawnInfo info = UserEntity.UserRespawnInfo;
        if (mCostLabel != null)
        {
            mCostLabel.text = info.moneyCount.ToString();
        }
        if (mTimesLabel != null)
        {
            // payedTime 1 and totalTime 3 show as "1/3".
            mTimesLabel.text = string.Format("{0}/{1}", info.payedTime, info.totalTime);
        }
    }

    private void OnPayClick()
    {
        Respawn(PBRespawnType.enPBRespawnType_Pay);
    }

    private void OnBackCityClick()
    {
        Respawn(PBRespawnType.enPBRespawnType_BackCity);
    }

    private void OnPointClick()
    {
        Respawn(PBRespawnType.enPBRespawnType_Point);
    }

    private void Respawn(PBRespawnType type)
    {
        // The window closes right after the request is sent, without waiting for the server's
        // reply.
        LorvoNor.MsgDungeon.RequestRespawn(type);
        GameUIManager.instance.CloseWindowToRollback("resurrection_panel");
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        // Drops the widget references when the panel is removed.
        mPayBtn = null;
        mBackCityBtn = null;
        mPointBtn = null;
        mCostLabel = null;
        mTimesLabel = null;
    }
}
