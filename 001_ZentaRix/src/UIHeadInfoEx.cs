/*
 * Drives the persistent head display of one entity: a name label, a health bar, a row of buff
 * icons and a quest effect above NPCs. Init caches the children and must run first; Attach
 * prepares the display for the entity in mSlotID, and the owner then calls OnUpdate with a camera
 * each frame. OnUpdate finds the entity in the object table or the character table, places the
 * display at the head and faces it to the camera, refreshes the label when the entity's refresh
 * tick changes, and chooses whether the name shows. When the entity is gone it sets mDeleted and
 * moves the display to HidePosition; Attach clears that flag.
 */
using UnityEngine;
using T3GameClient;

public class UIHeadInfoEx : MonoBehaviour
{
    ExUIRichLabel mLabel = null;
    UIProgressBar mProgressBar = null;

    public bool mIsObjEntity = false;
    /// <summary>
    /// 255 is the value ShowName writes when a deleted display is asked to show.
    /// </summary>
    public int mSlotID = 255;
    uint mDatasetID = 0;

    /// <summary>
    /// Last refresh tick copied from the entity; UpdatePos rewrites the label only when the entity
    /// reports a different one.
    /// </summary>
    public uint mTick = 0;

    public bool mCreated = false;
    public bool mVisible = false;
    public bool mAutoHide = false;
    /// <summary>
    /// Counts down once per OnUpdate while auto-hide is on; as an unsigned value it reaches 0 and
    /// the name is hidden from then on.
    /// </summary>
    public uint mTimeToHide = 0;
    public bool mShowBack = false;
	public bool mDeleted = false;
	public bool mIsChangeSceneClear = true;	// 标记在场景切换之后的删除 ， 如果是永久显示的， 需要不被删除

	/// <summary>
	/// Shared scratch vectors, reused by every instance within a single call.
	/// </summary>
	static Vector3 TmpPosition = Vector3.zero;
    static Vector3 TmpVector = Vector3.zero;
    static Vector3 HidePosition = new Vector3(-1000, 1000, 0);

    bool mIsMonster = false;
    bool mIsShowName = false;

    Transform mTransform = null;

    public uint DatasetID { get { return mDatasetID; } set { mDatasetID = value; } }

    /// <summary>
    /// Forces a shadow effect on the name when the hardware level is high or the current map closes
    /// effects.
    /// </summary>
    public void changeQuality()
    {
        if (mLabel == null) return;

        if (HardWareQuality.HardWareLevel >= (int)HardWareQuality.HardLevel.HIGH_LEVEL
            || FxOpConfigManager.GetInstance().IsCurMapCloseFx())
        {
            mLabel.forceEffectStyle(UILabel.Effect.Shadow);
        }
    }

    /// <summary>
    /// Children are looked up by name: "r1" for the name label, "ss1" is only activated, "pb1" for
    /// the health bar, reset to full, and "buffInfo" for the buff label, which starts hidden.
    /// </summary>
    public void Init()
    {
        // Root
        GameObject obj = ObjectCommon.GetChild(this.gameObject, "r1", false);
        if (obj != null)
        {
            mLabel = obj.GetComponent<ExUIRichLabel>();
        }

        obj = ObjectCommon.GetChild(this.gameObject, "ss1", false);
        if (obj != null)
        {
            obj.SetActive(true);
        }
        obj = ObjectCommon.GetChild(this.gameObject, "pb1", false);
        if (obj != null)
        {
            mProgressBar = obj.GetComponent(typeof(UIProgressBar)) as UIProgressBar;
            mProgressBar.value = 1;
        }

        mBuffRichLabel = ObjectCommon.GetChildExUIRichLabel(this.gameObject, "buffInfo");
        SetBuffInfoShowFlag(false);

        mTransform = transform;
    }

    void OnDestroy()
    {
        mTransform = null;
        mLabel = null;
        mProgressBar = null;
        DeleteHeadFx();

        mBuffRichLabel = null;
    }

    /// <summary>
    /// Clears the per-entity state while keeping the given slot, so a pooled display can be reused
    /// for another entity.
    /// </summary>
    void Reset(int slot)
    {
        mSlotID = slot;
        mIsObjEntity = false;
        mTick = 0;
        mCreated = false;
        mVisible = false;
        mAutoHide = false;
        mShowBack = false;
        mIsShowName = false;
        mTimeToHide = 0;

        mIsMonster = false;
    }

    /// <summary>
    /// Clears the delete flag before resetting, then sets up the name and health bar from the
    /// entity and activates the object.
    /// </summary>
    public void Attach(EntityCL entityCL)
    {
        SetDeleteFlag(false);
        Reset(mSlotID);

        InitName(entityCL);

        InitBloodBar(entityCL);

        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// A deleted display is also moved to HidePosition so it leaves the visible area while still
    /// existing.
    /// </summary>
    public void SetDeleteFlag(bool del)
    {
        mDeleted = del;

        if (del)
        {
            if (mTransform != null)
            {
                mTransform.localPosition = HidePosition;
            }
        }
    }
    /// <summary>
    /// Object entities cannot be targeted; otherwise the slot is cast to a byte and given to the
    /// user controller as the selected target.
    /// </summary>
    void OnClick()
    {
        if (mIsObjEntity)
        {
            return;
        }
        Singleton<UserController>.GetInstance().ProcessTarget((byte)mSlotID);
    }

    /// <summary>
    /// Entities that do not need a name are treated as monsters: their name is hidden with the
    /// auto-hide timer already at 0, so OnUpdate keeps it hidden outside debug mode.
    /// </summary>
    void InitName(EntityCL entityCL)
    {
        if (entityCL == null)
        {
            return;
        }

        mIsShowName = false;
        mIsMonster = !entityCL.NeedShowName();
        if (mIsMonster)
        {
            ShowName(false);
            mTimeToHide = 0;
            mAutoHide = true;
        }
    }

    /// <summary>
    /// A deleted display is always hidden and its slot set to 255, whatever the caller asked.
    /// Showing also refreshes the label text.
    /// </summary>
    public void ShowName(bool show, bool force = false)
    {
        if (mDeleted)
        {
            show = false;
            force = true;
            mSlotID = 255;
        }

        mVisible = show;

        if (mLabel == null)
        {
            return;
        }

        if (show)
        {
            if (!mLabel.gameObject.activeInHierarchy)
            {
                mLabel.gameObject.SetActive(true);
            }
            UpdateLabel();
        }
        else
        {
            if (mLabel.gameObject.activeInHierarchy)
            {
                mLabel.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Clears the latch that UpdateLabel sets, so the next call rebuilds the text.
    /// </summary>
    public void UpdateHeadText()
    {
        mIsShowName = false;
        UpdateLabel();
    }
    public void setText(string text)
    {
        mLabel.text = text;
    }
    /// <summary>
    /// Runs at most once until UpdateHeadText clears mIsShowName; a missing entity hides the name
    /// instead. The latch is set before comparing texts, so an unchanged text also counts as done,
    /// and only a changed text moves the label to its new show height.
    /// </summary>
    void UpdateLabel()
    {
        if (mIsShowName) return;

        if (mLabel == null)
        {
            return;
        }

        EntityCL entityCL = null;
        if (mIsObjEntity)
        {
            entityCL = EntityManager.GetInstance().GetObjEntity(mSlotID);
            if (entityCL == null)
            {
                ShowName(false);
                return;
            }
        }
        else
        {
            entityCL = EntityManager.Instance.GetEntity(mSlotID);
            if (entityCL == null)
            {
                ShowName(false);
                return;
            }
        }

        mIsShowName = true;
        mLabel.lineInterval = (0);

        string strInfo = entityCL.GetHeadBarInfo();

        if (mLabel.text != strInfo)
        {
            mLabel.text = string.Empty;
            mLabel.text = strInfo;
            changeQuality();
        }
        else
        {
            return;
        }

        TmpVector.Set(0, mLabel.GetShowHeight(), 1);
        mLabel.transform.localPosition = TmpVector;
    }
    /// <summary>
    /// The health bar shows only when the saved preference equals bool.ToString() of true, that is
    /// "True"; a missing key hides it.
    /// </summary>
    void InitBloodBar(EntityCL entityCL)
    {
        if (PlayerPrefs.GetString("SS.BLOODBARVISIBLE") == true.ToString())
        {
            ShowBloodBar(true);
            return;
        }

        ShowBloodBar(false);
    }
    /// <summary>
    /// Showing the bar also pulls the current health so it never shows a stale value.
    /// </summary>
    public void ShowBloodBar(bool isShow)
    {
        if (mProgressBar != null)
        {
            mProgressBar.gameObject.SetActive(isShow);
            if (isShow)
            {
                OnBloodValueChage();
            }
        }
    }

    #region buff信息显示Label相关
    /// <summary>
    /// buff信息
    /// </summary>
    ExUIRichLabel mBuffRichLabel = null;
    /// <summary>
    /// 刷新buff信息
    /// </summary>
    public void FlushBuffShowInfo()
    {
        CharacterEntity characterEntity = EntityManager.GetInstance().GetEntity(mSlotID) as CharacterEntity;
        if (characterEntity == null) return;
        int[] buffIDs = characterEntity.GetAllBuffID();
        if (buffIDs == null)
        {
            SetBuffInfoShowFlag(false);
            return;
        }
        SetBuffInfoShowFlag(true);
        FlushBuffContent(buffIDs);
    }
    /// <summary>
    /// 设置buff信息显示情况
    /// </summary>
    /// <param name="bShow"></param>
    void SetBuffInfoShowFlag(bool bShow)
    {
        if (mBuffRichLabel == null)
            return;
        mBuffRichLabel.gameObject.SetActive(bShow);
    }
    /// <summary>
    /// 刷新buff信息
    /// </summary>
    void FlushBuffContent(int[] buffIDs)
    {
        // Creates a centred "buffInfo" label on demand when Init found none. Each buff with config
        // and UI data adds one inline icon tag built from its atlas and icon; others are skipped,
        // so two valid buffs give two tags side by side.
        if (buffIDs == null) return;
        if (mBuffRichLabel == null)
        {
            GameObject holder = NGUITools.AddChild(this.gameObject);
            holder.name = "buffInfo";
            mBuffRichLabel = holder.AddComponent<ExUIRichLabel>();
            mBuffRichLabel.pivot = UIWidget.Pivot.Center;
        }
        if (mBuffRichLabel == null)
            return;
        string content = string.Empty;
        BattleModule.BUFFData tmpBuffData = null;
        BattleModule.SkillUIInfoData tmpSkillUIInfoData = null;
        string str = null;
        //富文本拼字符串
        for (int i = 0; i < buffIDs.Length; i ++)
        {
            tmpBuffData = BattleModule.BattleDataManager.GetInstance().GetConfigData(BattleCfgType.BUFF, buffIDs[i], 0) as BattleModule.BUFFData;
            if (tmpBuffData == null)
                continue;
            tmpSkillUIInfoData = tmpBuffData.m_SkillUIInfoData;
            if (tmpSkillUIInfoData == null)
                continue;
            str = string.Format("[I=0,30,30,0]#{0}:{1}[/I]", tmpSkillUIInfoData.m_sAtlas, tmpSkillUIInfoData.m_sIcon);
            content = content + str;
        }
        mBuffRichLabel.text = content;
    }
    /// <summary>
    /// 刷新buff信息位置
    /// </summary>
    void UpdateBuffInfoPos(Vector3 pos)
    {
        if (mBuffRichLabel == null)
            return;
        mBuffRichLabel.transform.position = pos;
    }
    #endregion
    /// <summary>
    /// Only updates while the bar is active; a maximum of 0 or less shows it full, and 300 of 1200
    /// health gives 0.25.
    /// </summary>
    public void OnBloodValueChage()
    {
        CharacterEntity characterEntity = EntityManager.GetInstance().GetEntity(mSlotID) as CharacterEntity;
        if (characterEntity == null) return;

        if (mProgressBar != null && mProgressBar.gameObject.activeSelf)
        {
            float hp = characterEntity.GetCurShowHp();
            float maxHp = characterEntity.GetCurShowMaxHp();
            mProgressBar.value = maxHp > 0 ? hp / maxHp : 1;
        }
    }

    #region 任务相关
    T3GameClient.ParticleInstance mQuestStateFx = null;

    /// <summary>
    /// Detaches the quest effect and hands it back to FxManager rather than destroying it.
    /// </summary>
    public void DeleteHeadFx()
    {
        if (mQuestStateFx != null)
        {
            Transform TransParent = null;
            mQuestStateFx.Parent(TransParent);
            Singleton<FxManager>.GetInstance().AddFX(mQuestStateFx, 0);
            mQuestStateFx = null;
        }
    }

    /// <summary>
    /// The effect height comes from the character controller, or twice the box collider's y size,
    /// and nothing is added when neither exists. It sits 1.2 above that, or 0.6 plus 0.4 per label
    /// line when the label has lines, so a height of 2 with three lines gives 3.8.
    /// </summary>
    public void AddHeadFx(string fxName)
    {
        NPCEntity npcEntity = EntityManager.GetInstance().GetEntity(mSlotID) as NPCEntity;

        if (npcEntity == null) return;

        //得到角色高度
        float heigh = 0;
        if (npcEntity.GetInstance().CharacterController != null)
        {
            heigh = npcEntity.GetInstance().CharacterController.height;
        }
        else if (npcEntity.GetInstance().Boxcollider != null)
        {
            heigh = npcEntity.GetInstance().Boxcollider.size.y * 2;
        }
        else
        {
            return;
        }

        float x = heigh + 1.2f;
        if (mLabel != null
            && mLabel.GetRichLineList() != null
                && mLabel.GetRichLineList().GetLineCount() != 0)
        {
            x = heigh + 0.6f + mLabel.GetRichLineList().GetLineCount() * 0.4f;
        }

        // An effect with the same object name is kept as is; any other is returned to FxManager
        // before the new one is created, parented to the NPC and played.
        if (mQuestStateFx != null)
        {
            if (mQuestStateFx.InstanceObject != null && mQuestStateFx.InstanceObject.name == fxName)
            {
                return;
            }

            Singleton<FxManager>.GetInstance().AddFX(mQuestStateFx, 0);
            mQuestStateFx = Singleton<FxManager>.GetInstance().CreateParticleInstance(fxName, npcEntity.GetInstance().Pos,10,false,true);
            if (mQuestStateFx != null)
            {
                Transform TransChild = mQuestStateFx.InstanceObject.gameObject.transform;
                TransChild.parent = npcEntity.GetInstance().GetTransform();
                TransChild.localPosition = new Vector3(0, x, 0);
                mQuestStateFx.Play();
            }
        }
        else
        {
            mQuestStateFx = Singleton<FxManager>.GetInstance().CreateParticleInstance(fxName, npcEntity.GetInstance().Pos, 10, false, true);
            if (mQuestStateFx != null)
            {
                Transform TransChild = mQuestStateFx.InstanceObject.gameObject.transform;
                TransChild.parent = npcEntity.GetInstance().GetTransform();
                TransChild.localPosition = new Vector3(0, x, 0);
                mQuestStateFx.Play();
            }
        }
    }
    #endregion

    /// <summary>
    /// Mounted players and the user sit 0.35 below their position, mounted pets use
    /// GetHeadInfoPosEx, and all others use GetHeadInfoPos. The display takes the camera's rotation
    /// so it faces the view.
    /// </summary>
    void UpdatePos(EntityCL pEntity, Camera curCamera)
    {
        if (curCamera == null)
        {
            return;
        }

        if (pEntity == null)
        {
            return;
        }

        CharacterEntity user_entity = pEntity as CharacterEntity;
        
        if (user_entity != null && user_entity.IsRideMount() && (user_entity.IsPlayer() || user_entity.IsUser()))
        {
            TmpPosition = pEntity.GetPosition() - Vector3.up * 0.35f;
        }
        
        else if (user_entity != null && user_entity.IsRideMount() && user_entity.IsPet())
        {
            TmpPosition = pEntity.GetHeadInfoPosEx();
        }
        
        // other
        else
        {
            TmpPosition = pEntity.GetHeadInfoPos();
        }

        uint curTick = pEntity.GetRefurbishTick();
        if (mTick != curTick)
        {
            // A label without a font gets the "ZW_2" font before the text is set.
            if (mLabel.font == null)
            {
                mLabel.font = UIResourceManager.instance.GetFont("ZW_2");
            }
            mLabel.text = pEntity.GetHeadBarInfo();
            changeQuality();
            mTick = curTick;
        }

        mTransform.rotation = curCamera.transform.rotation;
        mTransform.position = TmpPosition;
        //更新头顶buff说明位置
        Vector3 tmpEntityInfoPos = pEntity.GetPosition();
        // The buff label follows the entity's position only when the head position differs from it
        // by more than 0.000001 on some axis.
        if (Mathf.Abs(TmpPosition.x - tmpEntityInfoPos.x) > 0.000001f ||
            Mathf.Abs(TmpPosition.y - tmpEntityInfoPos.y) > 0.000001f ||
            Mathf.Abs(TmpPosition.z - tmpEntityInfoPos.z) > 0.000001f)
        {
            UpdateBuffInfoPos(pEntity.GetPosition());
        }
    }

    /// <summary>
    /// Deleted displays do nothing. A missing label only hides the name, and a missing entity marks
    /// the display deleted.
    /// </summary>
    public void OnUpdate(Camera curCamera)
    {
        if (mDeleted)
        {
            return;
        }

        if (mLabel == null)
        {
            ShowName(false);
            return;
        }

        EntityCL entityCL = null;
        if (mIsObjEntity)
        {
            entityCL = EntityManager.GetInstance().GetObjEntity(mSlotID);
        }
        else
        {
            entityCL = EntityManager.Instance.GetEntity(mSlotID);
        }

        if (entityCL == null)
        {
            SetDeleteFlag(true);
            return;
        }

        UpdatePos(entityCL, curCamera);

        bool canShow = false;

        // Players and other users' pets lose their name when name display is switched off
        // globally; invisible entities and effect entities always lose it.
        if(entityCL.IsPlayer() || entityCL.IsNotMyPet())
        {
            if (!EntityVisibilityManager.GetInstance().IsShowName())
            {
                ShowName(false);
                return;
            }
        }
        if (!entityCL.IsVisible || entityCL.GetEntityType() == EntityType.FX)
        {
            ShowName(false);
            return;
        }

        if (!canShow)
        {
            // Monster names show only in debug mode.
            if (!mIsMonster || xyjClient.Setting.DebugFlg)
                ShowName(true);
        }

        // With auto-hide on, a name shown above is hidden again in the same call once the timer is
        // 0; otherwise the timer drops by one per call.
        if (!canShow && mAutoHide)
        {
            if (mTimeToHide <= 0)
            {
                ShowName(false);
            }
            else
            {
                mTimeToHide--;
            }
        }
    }
}
