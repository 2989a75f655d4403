/*
 * Wraps one enemy button. Init hooks the NGUI click and finds its label, Flush binds a player's
 * dataset id, name and an optional callback, and Clear unbinds them. Clicking a bound button looks
 * up that player's entity, makes it the local user's selection through its slot, and then runs the
 * callback.
 */
using UnityEngine;
using T3GameClient;
using ZentaRix;
using Common;

//敌方玩家按钮
class UIBattlefieldEnemy
{
    /// <summary>
    /// 0 means unbound: OnClicked ignores clicks until Flush stores a nonzero id, and Clear resets
    /// it to 0.
    /// </summary>
    uint playerId;                      //玩家edataset Id
    string playerName;                  //玩家的名字

    UIButton mBtn;                      //按键
    UILabel mLabel;                     //点击显示的名字

    CommonDelegateDefines.CommonVVDelegate mOnBtnClicked;

    //初始化控件
    public void Init(GameObject root)
    {
        if (root == null)
            return;

        mBtn = root.GetComponent<UIButton>();
        if(mBtn != null)
        {
            // EventDelegate.Set replaces the button's onClick list with OnClicked, so calling Init
            // again does not stack handlers.
            EventDelegate.Set(mBtn.onClick, OnClicked);
            mLabel = ObjectCommon.GetChildUILabel(mBtn.gameObject, "Label");
            if (null != mLabel)
            {
                mLabel.text = string.Empty;
            }
        }
    }

    //绑定信息
    public void Flush(PBBattlefieldStatInfo info, CommonDelegateDefines.CommonVVDelegate handle)
    {
        if (info == null)
            return;

        playerId = info.char_id;
        playerName = info.char_name;
        if(mLabel != null)
        {
            mLabel.text = playerName;
        }

        mOnBtnClicked = handle;
    }

    //清除数据
    public void Clear()
    {
        playerId = 0;
        playerName = string.Empty;

        mOnBtnClicked = null;

        if (mLabel == null)
            return;

        mLabel.text = string.Empty;
    }

    //控件被点击
    void OnClicked()
    {
        // Any failed lookup (unbound id, no user entity, no enemy entity) returns early, before
        // the selection changes and before the callback runs.
        if (playerId == 0)
            return;

        UserEntity user = (T3GameClient.Singleton<EntityManager>.GetInstance().GetEntity(0)) as UserEntity;
        if (user == null)
            return;

        EntityCL enemy = T3GameClient.Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(playerId);
        if (enemy == null)
            return;

        user.Selection = enemy.GetSlot();

        // The callback runs only after the selection has been set, and only when Flush supplied
        // one.
        if(mOnBtnClicked != null)
        {
            mOnBtnClicked.Invoke();
        }
    }
}
