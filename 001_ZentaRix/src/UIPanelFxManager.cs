/*
 * Keeps the particle effects attached to one panel, each wrapped in a UIAttachFx rented from a
 * pool shared by every manager. PlayParticle creates and places the particle, records the wrapper
 * and returns its hash code as the id. About every half second, Update ages all wrappers and moves
 * expired ones into mFxToRemove. ClearDirtyFx drains that list by detaching each particle,
 * returning the wrapper to the pool and handing the particle to FxManager.AddFX. StopParticle and
 * OnDestroy use the same drain path.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using T3GameClient;


/// <summary>
/// 特效管理类
/// </summary>
public class UIPanelFxManager : MonoBehaviour {
    protected List<UIAttachFx> mAttachFxs = null;                   /*挂载在界面的特效列表*/
    protected List<UIAttachFx> mFxToRemove = null;                  /*从界面挂起状态转为删除的特效列表*/
    protected float mUpdateDecimals = 0.0f;
    protected static ObjectPool UIAttachFxPool = null;

    /// <summary>
    /// Update works in batches at least this many seconds apart rather than every frame.
    /// </summary>
    protected static float UIFXManagerUpdateInternal = 0.5f;

    /// <summary>
    /// 从对象池租借UIAttachFx类型对象.
    /// </summary>
    protected UIAttachFx RentAttachFx()
    {
        // The pool is created on first rent and, being static, serves every manager instance.
        if (null == UIAttachFxPool)
        {
            UIAttachFxPool = new ObjectPool();
            UIAttachFxPool.Initialize(typeof(UIAttachFx), null, 16, 128);
        }

        object obj = UIAttachFxPool.RentObject();
        if (null == obj)
        {
            return null;
        }

        return obj as UIAttachFx;
    }

    /// <summary>
    /// 返回租借给UIPanelFxManager的UIAttachFx类型对象数据.
    /// </summary>
    /// <param name="fx"></param>
    protected void GiveBackAttachFx(UIAttachFx fx)
    {
        if (null == fx)
        {
            return;
        }

        fx.Clear();

        if (null== UIAttachFxPool)
        {
            return;
        }
        // The pool is keyed by the wrapper's hash code, the same value PlayParticle returns as the
        // effect id.
        UIAttachFxPool.GiveBackObject(fx.GetHashCode());
    }

	// Use this for initialization
	void Awake () {
        mAttachFxs = new List<UIAttachFx>();
        mFxToRemove = new List<UIAttachFx>();
	}
	
	// Update is called once per frame
	void Update () {
            mUpdateDecimals += Time.deltaTime;
            if (mUpdateDecimals >= UIFXManagerUpdateInternal)
            {
                // The full accumulated time is charged to each wrapper; e.g. frames adding up to
                // 0.52 s subtract 0.52.
                float time = mUpdateDecimals;
                mUpdateDecimals = 0;

                if (null != mAttachFxs)
                {
                    if (null == mFxToRemove)
                    {
                        mFxToRemove = new List<UIAttachFx>();
                    }
                    // Iterating backwards keeps RemoveAt from skipping entries.
                    for (int idx = mAttachFxs.Count - 1; idx >= 0; idx--)
                    {
                        if (null != mAttachFxs[idx])
                        {
                            mAttachFxs[idx].Update(time);
                            if (mAttachFxs[idx].isTimeOut())
                            {
                                mFxToRemove.Add(mAttachFxs[idx]);

                                mAttachFxs.RemoveAt(idx);
                            }
                        }
                    }

                    ClearDirtyFx();
                }
            }
    }

    private void ClearAllFx()
    {
        if (null != mAttachFxs)
        {
            mFxToRemove.AddRange(mAttachFxs);
            mAttachFxs.Clear();
        }

        ClearDirtyFx();
    }

    protected void ClearDirtyFx()
    {
        if (null == mFxToRemove)
        {
            return;
        }

        for (int idx = mFxToRemove.Count - 1; idx >= 0; idx--)
        {
            UIAttachFx fx  = mFxToRemove[idx];

            mFxToRemove.RemoveAt(idx);

            if (null == fx)
            {
                continue;
            }

            // The particle is read before Clear wipes the wrapper, then unparented and reset to
            // scale 1 before FxManager takes it back.
            ParticleInstance ins = fx.particleInstance;
            if (null != ins)
            {
                ins.UnParent();
                ins.Scale = new Vector3(1.0f, 1.0f, 1.0f);
            }

            fx.Clear();

            GiveBackAttachFx(fx);

            FxManager fxMgr = Singleton<FxManager>.GetInstance();
            fxMgr.AddFX(ins);
        }
    }

    /// <summary>
    /// Any effects still attached, including looping ones, are released when the manager is
    /// destroyed.
    /// </summary>
    void OnDestroy()
    {
        ClearAllFx();
        mAttachFxs = null;
        mFxToRemove = null;
    }

    /// <summary>
    /// Ids are wrapper hash codes; only the first match is released, and an unknown id does
    /// nothing.
    /// </summary>
    public void StopParticle(int Id)
    {
        if (null == mAttachFxs)
        {
            return;
        }

        for (int idx = 0; idx < mAttachFxs.Count; ++idx)
        {
            if (null == mAttachFxs[idx])
            {
                continue;
            }

            if (mAttachFxs[idx].GetHashCode() != Id)
            {
                continue;
            }

            UIAttachFx temp = mAttachFxs[idx];
            mAttachFxs.RemoveAt(idx);

            if (null == mFxToRemove)
            {
                mFxToRemove = new List<UIAttachFx>();
            }
            mFxToRemove.Add(temp);

            ClearDirtyFx();
            break;
        }
    }

    public int PlayParticle(string name, Transform parent = null)
    {
        try
        {
            UIEffectInfo info = Singleton<GameUIEffectsManager>.GetInstance().GetUIEffectInfo(name);
            if (null == info)
            {
                return 0;
            }

            Transform trans = null;
            // When the effect info forces a UI object, the particle attaches to the named child of
            // window mUIName and the parent argument is ignored. If that window or child is
            // missing, trans stays null and the particle is created at the origin.
            if (Convert.ToBoolean(info.mForceUseUIObj) && null != info.mUIObj)
            {
                GameUIPanelBase uiPanel = GameUIManager.instance.GetWindow(info.mUIName);
                if (null != uiPanel)
                {
                    GameObject go = ObjectCommon.GetChild(uiPanel.gameObject, info.mUIObj);
                    if (null != go)
                    {
                        trans = go.transform;
                    }
                }
            }
            else
            {
                trans = ((null == parent) ? gameObject.transform : parent);
            }
            
            Vector3 pos = (null == trans) ? Vector3.zero : trans.position;
            

            ParticleInstance particleInstance = Singleton<FxManager>.GetInstance().CreateParticleInstance(info.mEffectsName, pos, 10, false, true);
            if (null == particleInstance)
            {
                return 0;
            }

            UIAttachFx fx = RentAttachFx();
            // Without a wrapper the particle cannot be tracked, so it is handed straight to
            // FxManager and 0 is returned.
            if (null == fx)
            {
                Singleton<FxManager>.GetInstance().AddFX(particleInstance);
                return 0;
            }

            fx.particleInstance = particleInstance;
            if (Convert.ToBoolean(info.mIsLoop))
            {
                // Subtracting the Update interval from Single.MaxValue leaves it unchanged in
                // float precision. Looping effects therefore never time out and end only through
                // StopParticle or destruction. One-shot effects are released by the first batch
                // after 5 seconds.
                fx.remainTime = Single.MaxValue;				
            }
            else
            {
                fx.remainTime = 5.0f;
            }
			
            int uiLayer = LayerMask.NameToLayer("UI");
            if (particleInstance.GetLayer() != uiLayer)
            {
                particleInstance.SetLayer(uiLayer);
            }			

            particleInstance.Parent(trans);
            particleInstance.Scale = new Vector3(1.0f, 1.0f, 1.0f);

			Vector3 offsetPos=new Vector3();
			// Offsets apply only when at least one is not "0" and all three parse; otherwise the
			// local position is set to zero. E.g. offsets "0", "12.5", "0" add 12.5 to the current
			// local Y.
			if(info.mOffsetX!= "0"||info.mOffsetY!="0"||info.mOffsetZ!="0")
			{
				float offsetX =0.0f;
				float offsetY =0.0f;
				float offsetZ =0.0f;
				if(float.TryParse(info.mOffsetX,out offsetX) &&float.TryParse(info.mOffsetY,out offsetY)	&& float.TryParse(info.mOffsetZ,out offsetZ))
				{
					offsetPos=new Vector3(particleInstance.LocalPos.x + offsetX, particleInstance.LocalPos.y + offsetY, particleInstance.LocalPos.z + offsetZ);
				}
			}
            particleInstance.LocalPos = offsetPos;
			particleInstance.Play();

            mAttachFxs.Add(fx);

            return fx.GetHashCode();
        }
        catch (Exception e)
        {
            // Any exception is logged as a warning and reported as the failure id 0.
            Debug.LogWarning(e);
            return 0;
        }
    }
		
}
