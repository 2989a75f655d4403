/// <summary>
/// A list row that shows one rank's rewards: the rank number, the reward items as inline
/// icon-and-count markup, and any title rewards. Awake caches the three child labels by name, and
/// OnInitItem later fills them using the sheets for RankNewManager's current scope and rank type.
/// The row's zero-based mIndex maps to rank mIndex + 1. A single static StringBuilder is shared by
/// every row and cleared before each use, so building text only works while rows are filled one at
/// a time.
/// </summary>
internal class AwardListViewItem : UIListItem
{
    /// <summary>
    /// Fields are atlas, icon, a localized string and the count. The trailing space separates
    /// consecutive entries in the label.
    /// </summary>
    private const string mStyle = "<I=1,24,24>#{0}:{1}</I>{2}{3} ";
    private static System.Text.StringBuilder mStrBuilder = new System.Text.StringBuilder(32);
    private UIRichLabel m_NumLabel = null;
    private UIRichLabel m_AwardLabel = null;
    private ExUIRichLabel m_TitleLable = null;
    private BellaZo.RankRewardSheet rewardSheet = null;
    private BellaZo.RankRewardSheet titleShett = null;
    public AwardListViewItem()
    {

    }

    /// <summary>
    /// Child lookups are by name, so a renamed child leaves its field null and that label is then
    /// skipped.
    /// </summary>
    private void Awake()
    {
        m_NumLabel = ObjectCommon.GetChildUIRichLabel(this.gameObject, "num");
        m_AwardLabel = ObjectCommon.GetChildUIRichLabel(this.gameObject, "award");
        m_TitleLable = ObjectCommon.GetChildExUIRichLabel(this.gameObject, "title");
    }

    public override void OnInitItem()
    {
        rewardSheet = T3GameClient.Singleton<RankNewManager>.GetInstance().GetNewRankRewardSheet(T3GameClient.Singleton<RankNewManager>.GetInstance().mRankScopeType, T3GameClient.Singleton<RankNewManager>.GetInstance().mRankRankType);
        titleShett = T3GameClient.Singleton<RankNewManager>.GetInstance().GetNewTitleRewardSheet(T3GameClient.Singleton<RankNewManager>.GetInstance().mRankScopeType, T3GameClient.Singleton<RankNewManager>.GetInstance().mRankRankType);

        // Without a reward sheet, the row keeps whatever text it had before.
        if (rewardSheet == null)
        {
            return;
        }

        // For example, mIndex 0 is shown as rank 1 and asks both sheets for rank 1's items.
        if (mIndex > -1 && mIndex < rewardSheet.mRankRewardList.Length)
        {
            if (m_NumLabel != null)
            {
                m_NumLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("rank_rank"), mIndex + 1);
            }

            // Returning here also leaves the title label unfilled.
            if (m_AwardLabel == null)
            {
                return;
            }

            if (rewardSheet != null)
            {
                BellaZo.DfnRewardItem[] rewardItems = rewardSheet.GetRewardItem(mIndex + 1);

                if (rewardItems != null)
                {
                    // The builder is shared, so it must be cleared first. If every entry is
                    // skipped, the label gets an empty string rather than "-".
                    mStrBuilder.Length = 0;

                    for (int i = 0; i < rewardItems.Length; i++)
                    {
                        if(rewardItems[i] == null) continue;

                        BellaZo.ItemSheet itemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(rewardItems[i].Item);
                        if(itemSheet == null) continue;

                        mStrBuilder.AppendFormat(mStyle, itemSheet.m_Atlas, itemSheet.m_SmallIcon, GalsaTix.StringManagerParser.instance().GetStaticStringVal("ChengHao"), rewardItems[i].Count);
                    }

                    m_AwardLabel.text = mStrBuilder.ToString();
                }
                else
                {
                    m_AwardLabel.text = "-";
                }
            }
            else
            {
                m_AwardLabel.text = "-";
            }

            if (m_TitleLable == null)
            {
                return;
            }
            if (titleShett != null)
            {
                BellaZo.DfnRewardItem[] rewardItems = titleShett.GetRewardItem(mIndex + 1);

                if (rewardItems != null)
                {
                    string strTitle = string.Empty;
                    mStrBuilder.Length = 0;

                    for (int i = 0; i < rewardItems.Length; i++)
                    {
                        if (rewardItems[i] == null || rewardItems[i].Item == null) continue;

                        // The title sheet name is taken from the item's name by swapping the
                        // ".sitem" suffix for ".title".
                        strTitle = rewardItems[i].Item.Replace(".sitem", ".title");

                        BellaZo.TitleSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(strTitle) as BellaZo.TitleSheet;

                        if (sheet == null ||
                           sheet.GetTitleInfo() == null ||
                           sheet.GetTitleInfo().TitleStyle == null)
                            continue;

                        strTitle = sheet.GetTitleInfo().TitleStyle;

                        mStrBuilder.Append(strTitle);
                    }

                    m_TitleLable.text = strTitle;
                     
                    // If no entry gives a title style, the row shows "-". Otherwise all found
                    // styles are joined with nothing between them.
                    if (mStrBuilder.Length == 0)
                    {
                        m_TitleLable.text = "-";
                    }
                    else
                    {
                        m_TitleLable.text = mStrBuilder.ToString();
                    }
                }
                else
                {
                    m_TitleLable.text = "-";
                }
            }
            else
            {
                m_TitleLable.text = "-";
            }
        }
    }
}
