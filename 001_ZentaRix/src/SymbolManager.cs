/*
 * Registers a loader for the symbol_config table with ConfigLoaderManager and, on Clear, empties
 * the atlas entries it fills in UIRichLabelData.
 */
using T3GameClient;

//config加载管理器
public class SymbolManager : Singleton<SymbolManager>
{
    //初始化config加载管理器
    public bool Init()
    {
        //装载新表情配置
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCSymbol, "symbol_config", UIRichLabelData.LoadSymbolConfig);
        return true;
    }
    public bool Clear()
    {
        //清除表情图集配置
        UIRichLabelData.m_AtlasInfoList.Clear();
        return false;
    }

}
