/*
 * Registry of config and language loaders, each stored at the array slot given by its enum ID,
 * with its file name and an optional clear callback. LoadAllLangConfig opens the "lang" package
 * from url and passes each registered language file's bytes to its loader. ClearAllConfigData
 * calls every registered clear callback, config ones first and then language ones. Registering the
 * same ID again replaces the earlier entry.
 */
using Common;
using System;
using T3GameClient;
using UnityEngine;

namespace T3GameClient
{
    public class ConfigLoaderManager : Singleton<ConfigLoaderManager>
    {
        public string[] mConfigNameList = new string[106];
        private string[] mLangNameList = new string[35];
        public delegate void LoadDelegate(string xmlText);
        public delegate void LoadLangDelegate(byte[] bytes);
        public delegate void VoidDelegate();
        public LoadDelegate[] mLoadConfigList = new LoadDelegate[106];
        private LoadLangDelegate[] mLoadLangList = new LoadLangDelegate[35];
        private VoidDelegate[] mClearConfigDataList = new VoidDelegate[106];
        private VoidDelegate[] mClearLangDataList = new VoidDelegate[35];

        public ConfigLoaderManager()
        {

        }

        public void AddLoadConfigFunction(EConfigID id, string name, LoadDelegate load, VoidDelegate clearConfigData = null)
        {
            // The enum value is the index, so an EConfigID of 106 or more throws
            // IndexOutOfRangeException.
            mLoadConfigList[(int)id] = load;
            mConfigNameList[(int)id] = name;

            // Omitting the clear callback stores null, which ClearAllConfigData skips.
            mClearConfigDataList[(int)id] = clearConfigData;
        }

        public void AddLoadLangFunction(ELangConfigID id, string name, LoadLangDelegate load, VoidDelegate clearConfigData = null)
        {
            // Same indexing as config loaders, but the bound here is 35.
            mLoadLangList[(int)id] = load;
            mLangNameList[(int)id] = name;
            mClearLangDataList[(int)id] = clearConfigData;
        }

        public bool LoadAllLangConfig(string url, string sLangType)
        {
            bool allSucc = true;
            FileHolder fileHolder = ScriptsLoader.GetPkgFileHolder(url, "lang");
            for (int i = 0; i < 35; ++i)
            {
                // Slots that were never registered are skipped.
                if (mLoadLangList[i] == null)
                    continue;
                try
                {
                    byte[] bXmlString = ScriptsLoader.LoadPkgConfig(fileHolder, mLangNameList[i]);
                    // A missing file marks the result as failed, but loading continues with the
                    // next slot; an exception from reading or from the loader is handled the same
                    // way.
                    if (bXmlString == null)
                    {
                        Debug.LogError(string.Format("Load {0}.xml Error!", mLangNameList[i]));
                        allSucc = false;
                        continue;
                    }

                    mLoadLangList[i](bXmlString);
                }
                catch (Exception ex)
                {
                    Debug.LogError(string.Format("Load {0}.xml：{1}!", mLangNameList[i], ex.ToString()));
                    allSucc = false;
                }
            }
            // True only if every registered language file was found and loaded without an
            // exception.
            return allSucc;
        }

        public void ClearAllConfigData()
        {
            for (int i = 0; i < 106; ++i)
            {
                if (mClearConfigDataList[i] != null)
                {
                    mClearConfigDataList[i]();
                }
            }

            for (int i = 0; i < 35; ++i)
            {
                if (mClearLangDataList[i] != null)
                {
                    mClearLangDataList[i]();
                }
            }
        }
    }
}
