/*
 * Turns a panel ID into a window name and opens or closes that window, either from enum values or
 * from a space-separated text command. Names come from panelIdMap, indexed by the position of the
 * ID's lowest set bit.
 */
using System;
using UnityEngine;
using Common;
using T3GameClient;


public class ImpulsePanelManager : Singleton<ImpulsePanelManager>
{

    private string[] panelIdMap = new string[0];

	public ImpulsePanelManager()
	{
        Init();
	}

    public void Init()
    {
    }

    /// <summary>
    /// Treats the ID as a bit flag. Bit 0 gives index 1, bit 1 gives index 2, and so on, so an ID
    /// of value 4 maps to index 3. Index 0 is used when no bit is set in the scanned range. An
    /// index past the end of the map, or Nb_ClientPanel, gives an empty name.
    /// </summary>
    public string GetPanelName(TClientPanelId id)
    {
        if (id == TClientPanelId.Nb_ClientPanel)
            return string.Empty;
        int index = 0;
        UInt64 tempId = (UInt64)id;
        for (int i = 1; i < 64; i++)
        {
            if ((tempId & 0x1) == 1)
            {
                index = i;
                break;
            }
            // Shifting right moves the next bit into position 0 for the next check.
            tempId >>= 1;
        }
        if (index >= panelIdMap.Length)
        {
            return string.Empty;
        }

        return panelIdMap[index];
    }

    /// <summary>
    /// Only OpenPanel and ClosePanel act. Closing uses the rollback close, and an empty name skips
    /// the window call.
    /// </summary>
    public void ImpulsePanelAction(TClientPanelId panelId, TClientPanelAction action)
    {
        switch (action)
        {
            case TClientPanelAction.OpenPanel:
                {
                    string panelName = GetPanelName(panelId);
                    if (!string.IsNullOrEmpty(panelName))
                    {
                        GameUIManager.instance.ShowWindow(panelName, true);
                    }
                }
                break;
            case TClientPanelAction.ClosePanel:
                {
                    string panelName = GetPanelName(panelId);
                    if (!string.IsNullOrEmpty(panelName))
                    {
                        GameUIManager.instance.CloseWindowToRollback(panelName);
                    }
                }
                break;
            case TClientPanelAction.ShutDownPanel:
                break;
            case TClientPanelAction.TurnOnPanel:
                break;
            default:
                break;
        }
    }

    // "PanelId.Nb_ClientPanel PanelOperation.OpenPanel"
    public void ImpulsePanelAction(string strParam)
    {
        // The command is split on single spaces and must have two or three parts; a third part is
        // ignored.
        string[] parts = strParam.Split(' ');
        if (parts.Length == 2 || parts.Length == 3)
        {
            TClientPanelId id = TClientPanelId.Nb_ClientPanel;
            TClientPanelAction action = TClientPanelAction.Nb_PanelAction;
            try
            {
                // Enum.Parse is case-sensitive here and also accepts numeric text. Any parse
                // failure falls back to Nb_ClientPanel, which yields an empty name, so the call
                // does nothing.
                id = (TClientPanelId)Enum.Parse(typeof(TClientPanelId), parts[0]);
            }
            catch
            {
                id = TClientPanelId.Nb_ClientPanel;
            }

            try
            {
                // An unknown action falls back to Nb_PanelAction, which the switch's default case
                // ignores.
                action = (TClientPanelAction)Enum.Parse(typeof(TClientPanelAction), parts[1]);
            }
            catch
            {
                action = TClientPanelAction.Nb_PanelAction;
            }

            ImpulsePanelAction(id, action);
        }
    }
}
