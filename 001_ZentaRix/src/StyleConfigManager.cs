/*
 * Registers a loader for the style_config table with ConfigLoaderManager and, on Clear, empties
 * the style entries it fills in UIRichLabelData.
 */
using T3GameClient;
//config加载管理器
public class StyleConfigManager : Singleton<StyleConfigManager>
{
    //初始化config加载管理器
    public bool Init()
    {
        //装载样式配置
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCNewStyleConfig, "style_config", UIRichLabelData.LoadStyleConfig);
        return true;
    }
    public bool Clear()
    {
        //清除样式配置
        UIRichLabelData.m_StyleInfoList.Clear();
        return false;
    }

}
