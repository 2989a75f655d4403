/*
 * Shows an item icon and its quality frame on two sliced sprites whose atlases come from
 * UIResourceManager, loading them asynchronously and falling back to shared default atlases.
 * Callers set atlasName and iconName and call FlushIcon, or use FlushItemIcon and
 * FlushQualityIcon. While an atlas is still loading, the completion callback re-enters the same
 * path, and SetResource or FlushIconBase then shows the real sprite, the default "moren_circle"
 * sprite or an emptied sprite. The icon name "EmptyIcon" marks an empty slot and releases the
 * atlas count. Graying swaps in a gray atlas and is applied again after each sprite change while
 * disableIcon is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIIconBase : MonoBehaviour
{
	/// <summary>
	/// 默认atlas
	/// </summary>
	private static UIAtlas DefaultAtlasResource = null;
	/// <summary>
	/// Sentinel icon name: when iconName equals it, the sprite's atlas count is reduced and the
	/// sprite is emptied instead of loaded. ClearResource sets it to release the icon.
	/// </summary>
	private static string EmptyIconName = "EmptyIcon";
	/// <summary>
	/// 默认品质atlas
	/// </summary>
	public static UIAtlas DefaultQualityAtlas = null;
	/// <summary>
	/// icon是否置灰.
	/// </summary>
	protected bool mIconDisable = false;
	/// <summary>
	/// icon的按钮，确定是否是点击上面的，而不是拖上去的。
	/// </summary>
	public ExUIButton mIconBaseButton = null;
	private bool hidden = false;
	public string atlasName = string.Empty;
	public string iconName = string.Empty;

	public UISlicedSprite spirteIcon = null;
	/// <summary>
	/// Atlas that currently backs spirteIcon. FlushIcon compares its name with atlasName to decide
	/// whether to request a new atlas, and SetIconDisableCol uses it to restore color.
	/// </summary>
	private UIAtlas atlasResource = null;
	
	public UISlicedSprite qualityIcon = null;
	protected UIAtlas qualityAtlas = null;
	public string qualityAtlasName = null;
	public string qualityIconName = null;
	public GameObject iconTextObj;

	void Awake()
	{
	}

	void OnDestroy()
	{
		OnIconDestroy();
	}

    protected virtual void OnIconDestroy()
    {
		// ClearResource runs first because it needs spirteIcon and qualityIcon to release their
		// atlas counts. The fields below are nulled only afterwards.
		ClearResource();
		mIconDisable = false;
		mIconBaseButton = null;
		hidden = false;
		spirteIcon = null;
		atlasResource = null;
		atlasName = string.Empty;
		iconName = string.Empty;
		qualityIcon = null;
		qualityAtlas = null;
		qualityAtlasName = null;
		qualityIconName = null;
		iconTextObj = null;
	}

	public static void InitDefaultIcon()
	{
		if (DefaultAtlasResource == null)
		{
			// GetResource may return null while loading; the callback then fetches the atlas again
			// once the batch has finished. An atlas that is already held is not requested again.
			DefaultAtlasResource = UIResourceManager.instance.GetResource<UIAtlas>("moren_circle", new WWWLoaderBatch.BatchComplete(DefaultResourceLoadComplete));
		}

		if (DefaultQualityAtlas == null)
		{
			DefaultQualityAtlas = UIResourceManager.instance.GetResource<UIAtlas>("icon_ui", new WWWLoaderBatch.BatchComplete(DefaultQualityAtlasLoadComplete));
		}
	}

	private static void DefaultResourceLoadComplete(WWWLoaderBatch UnusedPoint)
	{
		// Incomplete batches are ignored. On completion the atlas is read again by the same name,
		// with no callback.
		if (UnusedPoint == null || !UnusedPoint.IsBatchLoadCompleted)
		{
			return;
		}
		DefaultAtlasResource = UIResourceManager.instance.GetResource<UIAtlas>("moren_circle", null);
	}

	private static void DefaultQualityAtlasLoadComplete(WWWLoaderBatch UnusedPoint)
	{
		
		if (UnusedPoint == null || !UnusedPoint.IsBatchLoadCompleted)
		{
			return;
		}
		DefaultQualityAtlas = UIResourceManager.instance.GetResource<UIAtlas>("icon_ui", null);
	}
	
	/// <summary>
	/// 获取默认图标
	/// </summary>
	private void UseDefaultIcon()
	{
		// Does nothing until the shared default atlas has loaded, so the sprite keeps whatever it
		// showed before.
		if(DefaultAtlasResource != null)
		{
			if (spirteIcon != null)
			{
				spirteIcon.atlas = DefaultAtlasResource;
				spirteIcon.spriteName = "moren_circle";
			}

			// The default sprite is grayed too when the icon is disabled, because the atlas
			// assignment above replaced any gray atlas.
			if (disableIcon)
			{
				SetIconDisableCol(true);
			}
		}
	}

	public void SetClickDelegate(GameObject go)
	{
		GameObject clickTarget = null;
		// A null target attaches the click handler to this icon's own GameObject. An existing
		// SendEventBase is reused instead of a second one being added.
		if (go == null)
		{
			clickTarget = base.gameObject;
		}
		else
		{
			clickTarget = go;
		}

		SendEventBase sendEventBase = clickTarget.GetComponent<SendEventBase>();
		if (sendEventBase == null)
		{
			sendEventBase = clickTarget.AddComponent<SendEventBase>();
		}
		sendEventBase.trigger = SendEventBase.Trigger.OnClick;
		// Clicks are routed to the overridable OnMouseClick.
		sendEventBase.SetDelegate(OnMouseClick);
	}

	public bool disableIcon
	{
		set
		{
			// Setting the current value does nothing; SetIconDisableCol is called only on a
			// change.
			if (mIconDisable == value)
			{
				return;
			}
			SetIconDisableCol(value);
		}
		get
		{
			return mIconDisable;
		}
	}
	
	/// <summary>设置icon的颜色是否改变
	/// true会使刷新图片数据变暗。false则还原
	/// </summary>
	public void SetIconDisableCol(bool value)
	{
		if (value)
		{
			// 使图片变暗
			if (spirteIcon != null && spirteIcon.atlas != null)
			{
				// The lookup uses the sprite's current atlas, which is already the gray one if the
				// icon was grayed before.
				UIAtlas atlas = UIResourceManager.instance.GetGrayAtlas(spirteIcon.atlas);
				if(atlas != null)
				{
					spirteIcon.atlas = atlas;
					// The name is assigned again after the atlas swap, so the same sprite is shown
					// from the new atlas.
					spirteIcon.spriteName = spirteIcon.spriteName;
				}
			}
		}
		else if (spirteIcon != null && atlasResource != null)
		{
			// Color is restored only when atlasResource is held; otherwise the atlas is left as it
			// is, but the flag below still becomes false. The default sprite belongs to the shared
			// default atlas, so it is restored from there.
			if(spirteIcon.spriteName == "moren_circle")
			{
				spirteIcon.atlas = DefaultAtlasResource;
			}
			else
			{
				spirteIcon.atlas = atlasResource;
			}
			
			spirteIcon.spriteName = spirteIcon.spriteName;
		}
		
		// The flag is stored even when no sprite or atlas could be changed, so later refreshes
		// gray the icon or not as requested.
		mIconDisable = value;
	}
	
	/// <summary>
	/// 判断当前是否隐藏
	/// </summary>
	public bool IsHidden ()
	{
		return hidden;
	}
	
	/// <summary>
	/// 隐藏icon
	/// </summary>
	public void Hide()
	{
		hidden = true;
		FlushIcon();
	}
	
	/// <summary>
	/// 显示icon
	/// </summary>
	public void Show()
	{
		hidden = false;
		FlushIcon();
	}

	/// <summary>
	/// 获取纹理图
	/// </summary>
	public UIAtlas GetIconAtlas()
	{
		return atlasResource;
	}

    protected virtual void UpdateIcon()
    {
    }

	private void SetResource()
	{
		if (spirteIcon == null)
		{
			return;
		}

		// Empty slot: releases the atlas count held by the sprite and forgets atlasResource, so
		// the next FlushIcon requests a fresh atlas.
		if(iconName.Equals(EmptyIconName))
		{
			if (spirteIcon.atlas != null)
			{
				UIResourceManager.instance.ReduceAtlasCount(spirteIcon, spirteIcon.atlas.name);
			}
			spirteIcon.atlas = null;
			spirteIcon.spriteName = string.Empty;
			atlasResource = null;
		}
		else if (atlasResource == null)
		{
			// Atlas still missing: the default sprite is shown, but only while the icon is not
			// grayed.
			if (!disableIcon)
			{
				UseDefaultIcon();
			}
		}
		else if (atlasResource.spriteMaterial != null
			&& atlasResource.spriteMaterial.mainTexture != null
			&& atlasResource.GetSprite(iconName) != null)
		{
			// Reached only when the atlas has a material with a texture and contains iconName;
			// otherwise the default sprite is used.
			spirteIcon.atlas = atlasResource;
			spirteIcon.spriteName = iconName;
			
			if (disableIcon)
			{
				SetIconDisableCol(true);
			}
		}
		else
		{
			UseDefaultIcon();
		}
	}
	
	/// <summary>
	/// 刷新icon
	/// </summary>
	public void FlushIcon()
	{
		// A hidden icon only has its sprite disabled. The names and atlas are kept, so Show can
		// draw the icon again.
		if (hidden)
		{
			if (spirteIcon != null)
				spirteIcon.enabled = false;
			return;
		}

		if (spirteIcon == null)
		{
			return;
		}

		spirteIcon.enabled = true;

		if(iconName.Equals(EmptyIconName))
		{
			if (spirteIcon.atlas != null)
			{
				UIResourceManager.instance.ReduceAtlasCount(spirteIcon, spirteIcon.atlas.name);
			}
			spirteIcon.atlas = null;
			spirteIcon.Clear();
			SetTextVisible(true);
		}
		else
		{
			// A new atlas is requested only when none is held or atlasName has changed.
			// IconLoadComplete finishes the job if the atlas is still loading.
			if (atlasResource == null || atlasResource.name != atlasName)
			{
				atlasResource = UIResourceManager.instance.GetAtlasResource(atlasName, spirteIcon, new WWWLoaderBatch.BatchComplete(IconLoadComplete));
			}
			
			if (atlasResource != null)
			{
				SetResource();
			}
			else
			{
				// The default sprite stands in until IconLoadComplete runs.
				UseDefaultIcon();
			}
			
			// The text object is shown only for empty slots here.
			SetTextVisible(false);
		}
	}
    
    public void ClearResource()
    {
		atlasName = string.Empty;
		// Setting the sentinel makes SetResource release the main sprite's atlas count and empty
		// it.
		iconName = EmptyIconName;
		SetResource();
	
		if (null != qualityIcon)
		{
			if (qualityIcon.atlas != null)
			{
				UIResourceManager.instance.ReduceAtlasCount(qualityIcon, qualityIcon.atlas.name);
			}
			qualityIcon.atlas = null;
		}

		SetTextVisible(true);
	}
	
	/// <summary>
	/// 加载icon完成后，更行显示
	/// </summary>
	private void IconLoadComplete(WWWLoaderBatch loaderBatch)
	{
		// Incomplete batches are ignored. On completion the atlas is fetched by the current
		// atlasName, which may have changed since the request.
		if (loaderBatch == null || !loaderBatch.IsBatchLoadCompleted)
		{
			return;
		}
		atlasResource = UIResourceManager.instance.GetAtlasResource(atlasName, spirteIcon, null);
		
		if (atlasResource == null)
		{
			UseDefaultIcon();
		}
		else
		{
			SetResource();
		}
	}

	/// <summary>
	/// 点击回调函数. parameters的第一个值为Trigger
	/// </summary>
	/// <param name="parameters">参数值</param>
	protected virtual void OnMouseClick(List<object> parameters)
    {
    }

	public virtual void OnSpring()
	{
	}

	/// <summary>
	/// 图标颜色是否可用
	/// </summary>
	public bool IconColIsDisable()
	{
		return disableIcon;
	}

	/// <summary>
	/// Shared loader for the main and quality sprites. atlas is the field to update (atlasResource
	/// or qualityAtlas), and fun is the completion callback, which calls this again with isCallBack
	/// true.
	/// </summary>
	void FlushIconBase(ref UIAtlas atlas, ref UISlicedSprite uiSprite, string atName, string icName, WWWLoaderBatch.BatchComplete fun,bool isCallBack = false)
	{
		if (uiSprite == null)
		{
			return;
		}

		if(icName.Equals(EmptyIconName))
		{
			if (uiSprite.atlas != null)
			{
				UIResourceManager.instance.ReduceAtlasCount(uiSprite, uiSprite.atlas.name);
			}
			uiSprite.atlas = null;
			uiSprite.Clear();
			SetTextVisible(true);
		}
		else
		{
			if (uiSprite.atlas == null || uiSprite.atlas.name != atName)
			{
				uiSprite.atlas = UIResourceManager.instance.GetAtlasResource(atName, uiSprite, fun);
				atlas = uiSprite.atlas;
			}
			
			if (uiSprite.atlas != null)
			{
				atlas = uiSprite.atlas;
				if (uiSprite.atlas.spriteMaterial != null
					&& uiSprite.atlas.spriteMaterial.mainTexture != null
					&& uiSprite.atlas.GetSprite(icName) != null
					)
				{
					uiSprite.spriteName = icName;
				}
				else
				{
					// UseDefaultIcon always changes spirteIcon, whichever sprite this call
					// handles.
					UseDefaultIcon();
				}
				
				if (disableIcon)
				{
					SetIconDisableCol(true);
				}
				
				SetTextVisible(false);
			}
			else
			{
				// Atlas not available yet. For the main sprite, the first call empties it and
				// waits, and the callback call falls back to the default sprite. The quality
				// sprite gets "none" from the default quality atlas.
				if (uiSprite == spirteIcon)
				{
					if (isCallBack)
					{
						UseDefaultIcon();
					}
					else
					{
						uiSprite.atlas = null;
						uiSprite.Clear();
					}
				}
				else if (uiSprite == qualityIcon)
				{
					uiSprite.atlas = DefaultQualityAtlas;
					uiSprite.spriteName = "none";
				}
				
				SetTextVisible(true);
			}
		}
	}

	public void FlushQualityIcon(string atName, string icName = "none",bool isCallBack=false)
	{
		qualityAtlasName = atName;
		qualityIconName = icName;
		FlushIconBase(ref qualityAtlas, ref qualityIcon, atName, icName, new WWWLoaderBatch.BatchComplete(QualityIconLoadComplete), isCallBack);
	}
	
	private void QualityIconLoadComplete(WWWLoaderBatch loaderBatch)
	{
		string atName = string.Empty;
		string icName = string.Empty;

		// The batch parameters are read as atlas name, then icon name. With fewer than two entries
		// both stay empty strings; these are not the EmptyIcon sentinel, so they go through the
		// load path.
		if (loaderBatch.batchParams != null && loaderBatch.batchParams.Count >= 2)
		{
			atName = loaderBatch.batchParams[0] as string;
			icName = loaderBatch.batchParams[1] as string;
		}

		this.FlushQualityIcon(atName, icName,true);
	}

	/// <summary>
	/// 根据物品品质刷新物品图标底的StaticSprite
	/// </summary>
	public virtual void SetQualityIcon(Common.TItemClass itemClass)
	{
		if (null == qualityIcon)
		{
			return;
		}

		// Orange, Shen and Sheng share the gold frame, and White and unknown classes get "none".
		// Only the sprite name changes, not the atlas. GetQualityIconName and GetQualitySpriteName
		// hold the same table and must be kept in step with it.
		switch (itemClass)
		{
			case Common.TItemClass.White:
				qualityIcon.spriteName = "none";
				break;
			case Common.TItemClass.Green:
				qualityIcon.spriteName = "pinzhi_lv";
				break;
			case Common.TItemClass.Blue:
				qualityIcon.spriteName = "pinzhi_lan";
				break;
			case Common.TItemClass.Purple:
				qualityIcon.spriteName = "pinzhi_zi";
				break;
			case Common.TItemClass.Orange:
			case Common.TItemClass.Shen:
			case Common.TItemClass.Sheng:
				qualityIcon.spriteName = "pinzhi_jin";
				break;
			default:
				qualityIcon.spriteName = "none";
				break;
		}
	}

	/// <summary>
	/// 根据物品品质返回物品图标底的StaticSprite名
	/// </summary>
	public virtual string GetQualityIconName(Common.TItemClass itemClass)
	{
		switch (itemClass)
		{
			case Common.TItemClass.White:
				return "none";
			case Common.TItemClass.Green:
				return "pinzhi_lv";
			case Common.TItemClass.Blue:
				return "pinzhi_lan";
			case Common.TItemClass.Purple:
				return "pinzhi_zi";
			case Common.TItemClass.Orange:
			case Common.TItemClass.Shen:
			case Common.TItemClass.Sheng:
				return "pinzhi_jin";
			default:
				return "none";
		}
	}

	/// <summary>
	/// 根据物品品质返回物品图标底的StaticSprite名
	/// </summary>
	public static string GetQualitySpriteName(Common.TItemClass itemClass)
	{
		switch (itemClass)
		{
			case Common.TItemClass.White:
				return "none";
			case Common.TItemClass.Green:
				return "pinzhi_lv";
			case Common.TItemClass.Blue:
				return "pinzhi_lan";
			case Common.TItemClass.Purple:
				return "pinzhi_zi";
			case Common.TItemClass.Orange:
			case Common.TItemClass.Shen:
			case Common.TItemClass.Sheng:
				return "pinzhi_jin";
			default:
				return "none";
		}
	}

	public void FlushItemIcon(string atName, string icName,bool isCallBack=false)
	{
		// The names are stored so ItemIconLoadComplete can repeat the call with the latest values.
		atlasName = atName;
		iconName = icName;
		FlushIconBase(ref atlasResource, ref spirteIcon, atName, icName, new WWWLoaderBatch.BatchComplete(ItemIconLoadComplete),isCallBack);
	}
	
	private void ItemIconLoadComplete(WWWLoaderBatch loaderBatch)
	{
		if (loaderBatch == null || !loaderBatch.IsBatchLoadCompleted)
		{
			return;
		}
		this.FlushItemIcon(atlasName, iconName,true);
	}

	/// <summary>
	/// 清空图标
	/// </summary>
	public virtual void ClearItem()
	{
		if (null != spirteIcon)
		{
			if (spirteIcon.atlas != null)
			{
				UIResourceManager.instance.ReduceAtlasCount(spirteIcon, spirteIcon.atlas.name);
			}
			spirteIcon.atlas = null;
			spirteIcon.spriteName = string.Empty;
		}

		if (null != qualityIcon)
		{
			qualityIcon.atlas = null;
			qualityIcon.spriteName = string.Empty;
		}
		// Forgetting atlasResource makes the next FlushIcon request the atlas again.
		atlasResource = null;

		SetTextVisible(true);
	}

	protected virtual void OnMonoDispose()
	{
	}

	/// <summary>
	/// Shows or hides iconTextObj. The flush methods show it for empty or unloaded icons and hide
	/// it once a sprite is set.
	/// </summary>
	void SetTextVisible(bool flag)
	{
		if (iconTextObj != null)
			iconTextObj.SetActive(flag);
	}
}
