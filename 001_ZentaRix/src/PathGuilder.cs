/*
 * Points a guide object from the player toward a chosen destination and keeps it there until the
 * player arrives. GuildTheStupidMan stores the destination. OnUpdate, driven per frame from
 * outside, moves the guide to the player each frame. Every 3 seconds it either asks the player's
 * navigation agent for a new path or, once the player is within 1 unit on x and z, clears the
 * destination and hides the guide. A found path of two or more points comes back through the
 * static callback set in the constructor and shows the guide, loading its asset first if no guide
 * object exists yet.
 */
using System;
using UnityEngine;
using Common;
using T3GameClient;
using SimpleAI.Navigation;
class PathGuilder : Singleton<PathGuilder>
{
    //mEndPos的值为0时代表客户端不需要寻路，之后只处理服务器发来的寻路结果
    private Vector3 mEndPos;
    private Vector3 mTempVector3;
    private NavigationAgentComponent mNaviAgent;
    private float mLastUpdateTime;
    /// <summary>
    /// Seconds between re-path attempts; since mLastUpdateTime starts at 0, the first attempt runs
    /// once Time.time reaches 3.
    /// </summary>
    private static float sDeltaTime = 3.0f;
    private UserEntity mUserEntity;
    private GameObject mGuildObject;

    #region 构造与析构
    public PathGuilder()
    {
        mUserEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (mUserEntity != null)
        {
            mNaviAgent = mUserEntity.GetInstance().InstanceObject.GetComponent<NavigationAgentComponent>();
            // The callback is a static on NavigationAgentComponent, so it points at this instance
            // and is wired only when a user entity existed at construction.
            NavigationAgentComponent.findPathSuccessed2 = OnFoundPath;
        }
    }

    ~PathGuilder()
    {
        mNaviAgent = null;
        mUserEntity = null;
    }
    #endregion
 
    //通过单引擎中现有的寻路算法来给玩家指礼，之后每隔3s进行一次重新寻路
    //指礼应该绑在层的UIManager对象上，角色的位置通过U3D给出
    #region 外部接口

    //设置目的地，激发随后的寻路过程
    private void SetEndPos(Vector3 endPos)
    {
        mEndPos = endPos;
    }

    private void TryFindPath()
    {
        mNaviAgent.FindPathToPostion(mEndPos, 10f);
    }

    private void DrawArrows()
    {
        if (mGuildObject != null)
        {
            mTempVector3.Set(0, 0, 0);
            mGuildObject.SetActive(true);
            mGuildObject.transform.localEulerAngles = mTempVector3;
            mGuildObject.transform.position = mUserEntity.GetPosition();
        }
        else
        {
            // With no guide object yet, the asset path is looked up and a batch load is queued;
            // LoadComplete instantiates the object and calls back here, so the show step runs
            // after loading. An empty path leaves the guide unloaded until the next found path.
            string assetName = "wojiaozanweifu";
            string AssetPath = CharacterVersionManager.GetInstance().GetAssetPath(assetName);
            if (string.IsNullOrEmpty(AssetPath))
            {
                return;
            }
            WWWLoaderBatch resBatch = BatchManager.instance.CreateBatchLoader(AssetPath, null, null, AssetPRI.DownloadPRI_Common);

            resBatch.CmpInsertElementToBatch(LoadComplete);
        }
    }

    private void LoadComplete(WWWLoaderBatch batch)
    {
        if (batch == null || !batch.IsBatchLoadCompleted)
        {
            return;
        }

        Loader body = (Loader)batch.MainLoader;

        if (body == null)
        {
            return;
        }

        mGuildObject = body.Instantiate() as GameObject;
        DrawArrows();
    }

    private void OnFoundPath(Vector3[] pathPos, IPathTerrain pathTerrain)
    {
        if (pathPos.Length >= 2)
        {
            DrawArrows();
        }
    }
    //滑鼠点选，联通扳手图示，暂时没有GUI
    public void GuildTheStupidMan(Vector3 pos)
    {
        mEndPos = pos;
    }
    #endregion


    //不用定时器，由UIManager的Update函数驱动
    public void OnUpdate()
    {
        // An all-zero destination is the "nothing to guide" marker, so both the per-frame follow
        // and the timed re-path stop once LowFrequencyUpdate zeroes it.
        if (mEndPos.x != 0 || mEndPos.y != 0 || mEndPos.z != 0)
        {
            if (mGuildObject != null && mGuildObject.activeInHierarchy)
            {
                mGuildObject.transform.position = mUserEntity.GetPosition();
            }

            if (Time.time - mLastUpdateTime < sDeltaTime)
            {
                return;
            }

            LowFrequencyUpdate();

            mLastUpdateTime = Time.time;
        }
    }

    //重新寻找路径,有人物移动，并且有定时器操作。
    private void LowFrequencyUpdate()
    {
        if (Arrived())
        {
            mEndPos.Set(0, 0, 0);
            ObjectCommon.SetActive(mGuildObject, false);
        }
        else
        {
            TryFindPath();
        }
    }

    private bool Arrived()
    {
        // Only x and z are compared, so height is ignored; e.g. destination (10,0,5) and player
        // (10.5,3,5.9) count as arrived because both gaps are under 1.
        if (Math.Abs(mEndPos.x - mUserEntity.GetPosition().x) < 1)
        {
            if (Math.Abs(mEndPos.z - mUserEntity.GetPosition().z) < 1)
            {
                return true;
            }
        }

        return false;
    }
}
