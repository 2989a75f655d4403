/*
 * Plain data holders with public fields and no behavior: QualityInfo carries one set of terrain,
 * culling-distance, count and effect-toggle values, QualityInfoList wraps a list of such sets, and
 * CpuInfoList pairs an on/off flag with a list of CpuInfo entries, each holding a type string, a
 * name and an integer.
 */
using UnityEngine;

using System.Collections.Generic;

using T3GameClient;

/// <summary>
/// No field has an initializer, so a freshly constructed instance has every distance and count at
/// zero and every toggle off until it is filled in.
/// </summary>
public class QualityInfo
{
	// 地形显示质量
	public byte mTerrainPixelError;
	// 开启草体
	public bool mTerrainDetailObjectDraw;
	// 草体显示距离
	public byte mTerrainDetailDistance;
	// 树木显示距离
	public byte mTerrainTreeDistance;
	// 草的绘制密度
	public float mTerrainDetailDensity;
	// 全局地形树木和草地裁剪距离
	public float mTerrainLayerCullDistance;
	// 飞行物裁剪距离
	public float mFlyObjectLayerClipDistance;
	// 怪物裁剪距离
	public float mMonsterLayerCullDistance;
	// 玩家裁剪距离
	public float mNPCLayerCullDistance;
	// 特效裁剪距离
	public float mStaticEffectLayerCullDistance;
	// 植被裁剪距离
	public float mVegetationLayerCullDistance;
	// 水波特效距离
	public float mWaterLayerCullDistance;
    // 动画裁剪
    public float mAnimationLayerCullDistance;

    // 帧率平均值
    public int mParticleBalanceCount;
    public int mBubbleChatCount;
    public int mHeadBarCount;
    public int mMaxPlayerCount, mCurPlayerCount;
    public int mVisibleEntityChangeRate;
	public int mMaxOgreCount, mCurOgreCount;
	public int mMaxPetCount, mCurPetCount;
    public int mVisiblePetChangeRate;
    
    // 场景全局光
    public bool mPlayFloodlight;
    // 模糊阴影
    public bool mShadowQuality;
    public bool mSkyEffectLevel;
    public int mMaxCinemaWeight;
    public bool mIsCinema;
    public int mParticleLevel;
    public bool mIsFxShow;
    public bool mIsFashion;
    public bool mPlayHeightlight;
    public int mMaxAntiAliasing, mCurAntiAliasing;
    // 其他场景效果
    public bool mPlayOtherFx;
    // 飞行动画
    public bool mIsFlyFx;

    public int mMaxEventInvokePF;
    public bool mPlayBuffFx;
}

public class QualityInfoList
{
    /// <summary>
    /// Not initialized here, so it is null until assigned; set or check it before iterating.
    /// </summary>
    public List<QualityInfo> InfoList;
}

public class CpuInfoList
{
    // 自动去识别cpu
    public bool ResolutionOpen;
    /// <summary>
    /// Like InfoList, this is null until assigned.
    /// </summary>
    public List<CpuInfo> CpuList;
}
public class CpuInfo
{
    public string cpuType;
    public string name;
    public int value;
}
