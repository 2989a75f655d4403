/*
 * Parses plot dialogue XML into PlotItem records and opens the talk panel when a plot-guide event
 * arrives. Init subscribes OnOpenPlotGuide and registers LoadPlotConfig with the config loader,
 * and Free unsubscribes and drops the list. LoadPlotConfig rebuilds mPlotItemList from "plotitem"
 * elements, each holding its "dialog" children in document order. GetDialogListByID returns the
 * dialog list of the first shown plot whose id matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using System.Xml;
using System.IO;
using UnityEngine;

/// <summary>
/// mShow controls lookup: GetDialogListByID skips any plot whose "show" attribute parsed as false.
/// </summary>
public class PlotItem 
{
    public string mPlotID = string.Empty;
    public bool mShow;

    public List<DialogItem> mDialogItemList;

    public PlotItem()
    {
        mDialogItemList = new List<DialogItem>();
    }
}

/// <summary>
/// One line of plot dialogue, filled from the attributes of a "dialog" element. Attribute names
/// differ from field names: "position" fills mIsLeft, "sheet_id" fills mSheetName and "UserName"
/// fills mIsUserName.
/// </summary>
public class DialogItem
{
    public string mSpeaker = string.Empty;
    public bool mIsLeft;
    public string mContent = string.Empty;
    public int mIsUserName;
    public string mNpcName = string.Empty;
    public string mNpcAtals = string.Empty;
    public string mNpcSprite = string.Empty;
    public string mSheetName = string.Empty;
}

public class PlotManager:T3GameClient.Singleton<PlotManager>
{
    List<PlotItem> mPlotItemList;

    /// <summary>
    /// Returns false in every case, as Free does, and passes null as the second callback to the
    /// config loader.
    /// </summary>
    public bool Init()
    {
        T3GameClient.ClientEventManager.GetInstance().AddProcessFunction(GameEventID.emEvent_Quest_PlotGuide, OnOpenPlotGuide);
        
        T3GameClient.ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCPlot, "plot_config", LoadPlotConfig, null);
        return false;
    }

    public bool Free()
    {
        T3GameClient.ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.emEvent_Quest_PlotGuide, OnOpenPlotGuide);
        // When nothing has been loaded, Free stops after unsubscribing.
        if (mPlotItemList == null)
        {
            return false;
        }

        mPlotItemList.Clear();
        mPlotItemList = null;
        return false;
    }

    /// <summary>
    /// Null or empty text leaves the current list untouched. Otherwise the list is cleared before
    /// parsing, so a reload replaces every plot.
    /// </summary>
    public void LoadPlotConfig(string config)
    {
        if (string.IsNullOrEmpty(config))
        {
            return;
        }

        if (mPlotItemList == null)
        {
            mPlotItemList = new List<PlotItem>();
        }

        mPlotItemList.Clear();

        // Malformed XML throws from Read, which leaves the plots parsed before that point in the
        // list.
        XmlReader xmlReader = XmlReader.Create(new StringReader(config));
        if (xmlReader == null)
        {
            Debug.LogError("xmlReader null");
            return;
        }

        PlotItem plotItem = null;

        while (xmlReader.Read())
        {
            // MoveToContent skips whitespace, comments and declarations, so Name is tested on the
            // next content node.
            if (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name == "plotitem")
            {
                plotItem = new PlotItem();
                // A plotitem without attributes keeps an empty id and mShow false, so
                // GetDialogListByID never returns it.
                if (xmlReader.HasAttributes)
                {
                    plotItem.mPlotID = ClientCommon.ParseXMLToString(xmlReader, "id");

                    plotItem.mShow = ClientCommon.ParseXMLToBoolean(xmlReader, "show");
                }

                DialogItem dialogItem = null;

                // ReadSubtree limits the inner loop to this plotitem's descendants, so dialog
                // elements are attached only to their own plot.
                XmlReader instance = xmlReader.ReadSubtree();

                while (instance.Read())
                {
                    if (instance.MoveToContent() == XmlNodeType.Element && instance.Name == "dialog")
                    {
                        dialogItem = new DialogItem();
                        dialogItem.mSpeaker = ClientCommon.ParseXMLToString(instance, "speaker");
                        dialogItem.mIsLeft = ClientCommon.ParseXMLToBoolean(instance, "position");
                        dialogItem.mContent = ClientCommon.ParseXMLToString(instance, "content");
                        dialogItem.mNpcName = ClientCommon.ParseXMLToString(instance, "npc_name");
                        dialogItem.mNpcAtals = ClientCommon.ParseXMLToString(instance, "npc_atlas");
                        dialogItem.mNpcSprite = ClientCommon.ParseXMLToString(instance, "npc_sprite");
                        dialogItem.mSheetName = ClientCommon.ParseXMLToString(instance, "sheet_id");
                        dialogItem.mIsUserName = ClientCommon.ParseXMLToInt32(instance, "UserName");
                        plotItem.mDialogItemList.Add(dialogItem);
                    }
                }

                mPlotItemList.Add(plotItem);
            }
        }

    }

    /// <summary>
    /// Scans in load order and skips plots with mShow false even when the id matches, so a later
    /// shown plot with the same id is returned instead. dialogList receives the stored list itself,
    /// so callers that change it change the loaded plot. On false, dialogList is left as it was.
    /// </summary>
    public bool GetDialogListByID(string plotID, ref List<DialogItem> dialogList )
    {
        if (mPlotItemList == null || mPlotItemList.Count < 1)
        {
            return false;
        }

        int totalCount = mPlotItemList.Count;
        PlotItem plotItem = null;
        for (int i = 0; i < totalCount; i++)
        {
            plotItem = mPlotItemList[i];
            if (plotItem == null)
            {
                continue;
            }

            if (!plotItem.mShow)
            {
                continue;
            }


            if (plotItem.mPlotID == plotID)
            {
                dialogList = plotItem.mDialogItemList;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A null event leaves the plot id empty. All active panels are hidden before "talk_panel"
    /// opens with the plot id as its argument.
    /// </summary>
    void OnOpenPlotGuide(ClientEvent eve)
    {
        string plotID = string.Empty;
        if (eve != null)
        {
            eve.GetParameterString(ref plotID, 0);
        }

        if (GameUIManager.instance != null)
        {
            GameUIManager.instance.HideAllActivePanel();
        }

        GameUIManager.instance.ShowWindow("talk_panel", true, plotID);
    }
}
