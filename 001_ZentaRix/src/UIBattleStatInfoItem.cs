/*
 * Fills one row of the battle stats list with a player's name, kills and score. The panel's Flush
 * adds a row per stat entry and passes the local player's camp id, so same-camp rows are drawn
 * yellow and the others red.
 */
using UnityEngine;
using ZentaRix;

//当前战斗统计项
class UIBattleStatInfoItem : EXUIListItemTest
{
    private ExUIRichLabel mLableName;   //名字
    private ExUIRichLabel mLableKills;  //杀敌数
    private ExUIRichLabel mLableScore;  //积分

    /// <summary>
    /// Binds the rich labels rl1 to rl3 under the row object. A null object leaves them unset, and
    /// Flush checks each one before writing.
    /// </summary>
    public override void Init(GameObject obj)
    {
        if (obj == null)
            return;

        base.Init(obj);

        mLableName = ObjectCommon.GetChildRichLabel(obj, "rl1");
        mLableKills = ObjectCommon.GetChildRichLabel(obj, "rl2");
        mLableScore = ObjectCommon.GetChildRichLabel(obj, "rl3");
    }

    public override void Release()
    {
        mLableName = null;
        mLableKills = null;
        mLableScore = null;
    }

    public void Flush(PBBattlefieldStatInfo charInfo, uint userCampId)
    {
        if (charInfo == null)
            return;

        Color color = Color.red;
        if(charInfo.char_camp_id == userCampId)
        {
            color = Color.yellow;
        }

        if(mLableName != null)
        {
            // A name whose length reaches the configured limit is cut to that many characters and
            // followed by "...". Example: limit 4 and Warrior give Warr...
            int MaxStrLength = xyjClient.Setting.DefaultNameLength;
            if (charInfo.char_name.Length >= MaxStrLength)
            {
                mLableName.text = charInfo.char_name.Substring(0, MaxStrLength) + "...";
            }
            else
            {
                mLableName.text = charInfo.char_name;
            }
            mLableName.color = color;
        }

        if(mLableKills != null)
        {
            mLableKills.color = color;
            mLableKills.text = charInfo.char_kills.ToString();
        }

        if(mLableScore != null)
        {
            mLableScore.color = color;
            mLableScore.text = charInfo.char_score.ToString();
        }
    }
}
