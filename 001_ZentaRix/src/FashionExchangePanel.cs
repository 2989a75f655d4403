/// <summary>
/// Content of the fashion screen's exchange tab ("exchane" child of UIFashionPanel). The screen
/// only adds it and switches it on and off with its tab.
/// </summary>
internal class FashionExchangePanel : TempPanelBase
{
    public override void OnShow(object showParam = null)
    {
    }

    public override void OnRemove()
    {
    }

    public override void OnClose()
    {
    }
}
