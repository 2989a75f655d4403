/*
 * Holds a table mapping character asset names to paths, fetched from ResourceConfigManager under
 * PkgSetting.PkgCharacterDataName and queried through GetAssetPath. Load returns early once a load
 * has succeeded, and Clear resets that flag so the next Load fetches again. If the fetch fails, an
 * error box is shown and false is returned; the table is left null, so lookups return an empty
 * string.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/************************************************************************************************/
/*                           资源包 版本管理 资源对应表 如 8.sheet.res包                        */
/************************************************************************************************/
namespace T3GameClient
{
   public class CharacterVersionManager:Singleton<CharacterVersionManager>
    {
       public Dictionary<string, string> mCurrentConfiguration;
       /// <summary>
       /// Set only by a successful LoadConfig, and reset by Clear.
       /// </summary>
       private bool mIsLoad = false;

       public CharacterVersionManager()
       {
       }

       public void Init()
       {
           // LoadConfig replaces this dictionary with the one from the config manager, so the
           // table created here is used only until a load.
           mCurrentConfiguration = new Dictionary<string, string>();
       }

       //加载
       public bool Load()
       {
           if (mIsLoad)
           {
                return true;
           }


           return LoadConfig();
       }

       public void Free()
       {
           Clear();
           // After Free, GetAssetPath returns an empty string until the next successful Load.
           mCurrentConfiguration = null;
       }

       //清空
       public void Clear()
       {
           if(mCurrentConfiguration != null)
           {
              mCurrentConfiguration.Clear();
           }

           mIsLoad = false;
       }

       //加载配置
       private bool LoadConfig()
       {
           mCurrentConfiguration = ResourceConfigManager.instance.GetConfig(PkgSetting.PkgCharacterDataName);
           if (mCurrentConfiguration == null)
           {
               UnityEngine.Debug.LogError("Load Character Config Failed: " + PkgSetting.PkgCharacterDataName);
               string title = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_ERROR");
               string msg = GalsaTix.StringManagerParser.instance().GetCClauseStr("ERROR_CHARACTER_CONFIG_FAILED");
               string ok = GalsaTix.StringManagerParser.instance().GetCClauseStr("SYSTEM_OK");
               SystemMessageBox.ShowCancel(title, msg, ok);
               return false;
           }

           mIsLoad = true;
           return true;
       }

       //取得资源热更新地址
       public string GetAssetPath(string fileName)
       {
           // An empty result means no path is known; CharacterSpawn.CheckAssetValid treats that as
           // a valid asset.
           if (string.IsNullOrEmpty(fileName) || mCurrentConfiguration == null)
           {
               return string.Empty;
           }

           if (!mCurrentConfiguration.ContainsKey(fileName))
           {
               return string.Empty;
           }

           return mCurrentConfiguration[fileName];
       }
    }

}
