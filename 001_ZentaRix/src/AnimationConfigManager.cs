/*
 * Registers a loader for the animation_config table with ConfigLoaderManager and, on Clear,
 * empties the animation entries it fills in UIRichLabelData.
 */
using UnityEngine;
using T3GameClient;

//config加载管理器
public class AnimationConfigManager : Singleton<AnimationConfigManager>
{
    //初始化config加载管理器
    public bool Init()
    {
        //装载新表情配置
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCAnimationConfig, "animation_config", UIRichLabelData.LoadAnimationConfig);

        return true;
    }

    public bool Clear()
    {
        //清除动画配置
        UIRichLabelData.m_AnimationInfoList.Clear();

        return false;
    }
}
