/*
 * Holds the UI effect settings read from the ui_effects_config XML and answers lookups by setting
 * name or by effect name. Init registers LoadUIEffectsConfig and Clear with ConfigLoaderManager
 * under eCUIEffects, and each load replaces the whole list. Each UIEffects element becomes one
 * UIEffectInfo whose values stay strings, with "false" and "0" as defaults for ForceUseUIObj and
 * the offsets.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Common;


namespace T3GameClient
{
    /// <summary>
    /// Every value is the raw string from the XML; nothing here converts IsLoop, ForceUseUIObj or
    /// the offsets.
    /// </summary>
    public class UIEffectInfo
    {
        public string mName;                        //名字
        public string mUIName;                      //界面名
        public string mUIObj;                       //UI上面的角色Pnode名字 
        public string mForceUseUIObj = "false";     //是否强制使用UI角色
        public string mEffectsName;                 //角色Panel上特效名
        public string mIsLoop;                      //是否循环
        public string mOffsetX = "0";
        public string mOffsetY = "0";
        public string mOffsetZ = "0";
    }

    /*
     * Panel中加载特效管理类
     */
    class GameUIEffectsManager : Singleton<GameUIEffectsManager>
    {
        /// <summary>
        /// Entries keep file order, and lookups return the first match, so a repeated name or
        /// effect name later in the file is never returned.
        /// </summary>
        private List<UIEffectInfo> mUIEffectList      = new List<UIEffectInfo>();


        public void Init()
        {
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCUIEffects, "ui_effects_config", LoadUIEffectsConfig,
                Clear);
        }

        private void Clear()
        {
            this.mUIEffectList.Clear();
        }

        /// <summary>
        /// The list is cleared first, so a reload does not append to the old entries.
        /// </summary>
        private void LoadUIEffectsConfig(string xmlText)
        {
            this.mUIEffectList.Clear();

            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(xmlText));
            while (reader.Read())
            {
                //打开第一个标签
                if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "UIEffects")
                {
                    XmlReader subReader = reader.ReadSubtree();
                    if (subReader == null)
                    {
                        continue;
                    }

                    // A new entry for each UIEffects element, filled from child elements with
                    // matching names.
                    UIEffectInfo BuffEffInfo = new UIEffectInfo();

                    while (subReader.Read())
                    {
                        if (subReader.MoveToContent() == XmlNodeType.Element && subReader.Name == "Name")
                        {
                            BuffEffInfo.mName = subReader.ReadString();
                        }
                        if (subReader.MoveToContent() == XmlNodeType.Element && subReader.Name == "UIName")
                        {
                            BuffEffInfo.mUIName = subReader.ReadString();
                        }
                        if (subReader.MoveToContent() == XmlNodeType.Element && subReader.Name == "UIObj")
                        {
                            BuffEffInfo.mUIObj = subReader.ReadString();
                        }
                        if (subReader.MoveToContent() == XmlNodeType.Element && subReader.Name == "ForceUseUIObj")
                        {
                            BuffEffInfo.mForceUseUIObj = subReader.ReadString();
                        }
                        if (subReader.MoveToContent() == XmlNodeType.Element && subReader.Name == "EffectsName")
                        {
                            BuffEffInfo.mEffectsName = subReader.ReadString();
                        }
                        if (subReader.MoveToContent() == XmlNodeType.Element && subReader.Name == "IsLoop")
                        {
                            BuffEffInfo.mIsLoop = subReader.ReadString();
                        }

                        if (subReader.MoveToContent() == XmlNodeType.Element && subReader.Name == "OffsetX")
                        {
                            BuffEffInfo.mOffsetX = subReader.ReadString();
                        }

                        if (subReader.MoveToContent() == XmlNodeType.Element && subReader.Name == "OffsetY")
                        {
                            BuffEffInfo.mOffsetY = subReader.ReadString();
                        }

                        // An entry is added only when its OffsetZ element is read and Name was
                        // already set. A UIEffects element without OffsetZ, or with Name after
                        // OffsetZ, is left out, and a second OffsetZ adds the same entry twice.
                        // Fields after OffsetZ still change the added entry, since the list holds
                        // that same object.
                        if (subReader.MoveToContent() == XmlNodeType.Element && subReader.Name == "OffsetZ")
                        {
                            BuffEffInfo.mOffsetZ = subReader.ReadString();

                            if (BuffEffInfo != null && BuffEffInfo.mName != null)
                                this.mUIEffectList.Add(BuffEffInfo);
                        }
                    }

                    subReader.Close();
                }
            }
            reader.Close();
        }

        /// <summary>
        /// 通过特效配置名 获得具体的特效信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public UIEffectInfo GetUIEffectInfo(string name)
        {
            UIEffectInfo info = null;
            if (name == string.Empty || name == String.Empty)
            {
                return info;
            }
            if(this.mUIEffectList!=null)
            {
                for (int i = 0; i < mUIEffectList.Count; i++)
                {
                    if (mUIEffectList[i].mName == name)
                    {
                        return mUIEffectList[i];
                    }
                }

            }
            return info;
        }

        /// <summary>
        /// Same search keyed on EffectsName. Entries may lack EffectsName, so a null fxName matches
        /// the first such entry instead of returning null.
        /// </summary>
        public UIEffectInfo GetUIEffectInfo1( string fxName)
        {
            UIEffectInfo info = null;
            if (fxName == string.Empty || fxName == String.Empty)
            {
                return info;
            }
            if (this.mUIEffectList != null)
            {
                for (int i = 0; i < mUIEffectList.Count; i++)
                {
                    if (mUIEffectList[i].mEffectsName == fxName)
                    {
                        return mUIEffectList[i];
                    }
                }

            }
            return info;
        }
    }
}
