/*
 * Holds gamepad-connection settings in one persistent component, which Instance creates on first
 * access on a new GameObject kept across scene loads. GameSirController reads the check flag
 * through GetChickStatus to decide whether to process input. SetTipsForXJSB pushes a
 * connection-state flag to whichever of four UI windows it can find.
 */
using UnityEngine;

/// <summary>
/// 手柄连接选择设置界面的类
/// </summary>
public class GamesirSetting : MonoBehaviour
{
    private static GamesirSetting setting;

    /// <summary>
    /// 当前检测的次数
    /// </summary>
    private int mCheckedTime;
    /// <summary>
    /// 是否检测手柄状态
    /// </summary>
    private bool mChickEnjoyStatus = false;
    /// <summary>
    /// 需要检测的次数
    /// </summary>
    private int mNeedCheckTime = 18;
    /// <summary>
    /// 检测的间隔时间
    /// </summary>
    private float mCheckInterval = 0.5f;
    /// <summary>
    /// 手柄连接结束事件
    /// </summary>
    private static event GamePadConnectEnd mConnectEnd;

    /// <summary>
    /// Lazily creates the component. Unity's overloaded null comparison also treats a destroyed
    /// instance as null, so a replacement is built if the old object was destroyed.
    /// </summary>
    public static GamesirSetting Instance
    {
        get
        {
            if (setting == null)
            {
                GameObject obj = new GameObject("GamesirSetting");
                DontDestroyOnLoad(obj);
                setting = obj.AddComponent<GamesirSetting>();
            }
            return setting;


        }
    }

    /// <summary>
    /// 界面UI面板
    /// </summary>
    string[] mTipsPanelName = new string[] { };

    /// <summary>
    /// 手柄连接
    /// </summary>
    void GamepadScanAndConnect()
    {
    }

    bool Connected { get { return false; } }

 
    void GamepadDisconnect()
    {
    }

    /// <summary>
    /// 连接手柄
    /// </summary>
    /// <param name="connectComplete"></param>
    public void ConnectGamePad(GamePadConnectEnd connectComplete )
    {
    }

    /// <summary>
    /// 手柄断开连接
    /// </summary>
    public void DisconnectGamePad()
    {
    }

    /// <summary>
    /// 设置手柄连接状态提示
    /// </summary>
    /// <param name="state"></param>
    void SetTipsForXJSB(bool state)
    {
        // Each window is looked up by name and cast with as, so a lookup that returns null or
        // another type yields null and that window is skipped. The four updates are independent,
        // so any subset of windows may receive the state.
        CBattleInterfacePanel battle_interface_panel = GameUIManager.instance.GetWindow("battle_interface_panel") as CBattleInterfacePanel;
        if (battle_interface_panel != null)
        {
            battle_interface_panel.SetTipsForXJSB(state);
        }
        CUIMenuPanel menuPanel = GameUIManager.instance.GetWindow("menu_panel") as CUIMenuPanel;
        if (menuPanel != null)
        {
            menuPanel.SetTipsForXJSB(state);
        }
        CUIJoyStickPanel rockerPanel = GameUIManager.instance.GetWindow("rocker_panel") as CUIJoyStickPanel;
        if (rockerPanel != null)
        {
            rockerPanel.SetTipsForXJSB(state);
        }
        CTalkPanel talkPanel = GameUIManager.instance.GetWindow("talk_panel") as CTalkPanel;
        if (talkPanel != null)
        {
            talkPanel.SetTipsForXJSB(state);
        }
    }

    /// <summary>
    /// 手柄连接结果
    /// </summary>
    void CheckConnectResult()
    {
    }
    void CheckConnectStatus()
    {
    }

    /// <summary>
    /// 设置是否检测手柄状态，手柄只有状态开关打开和连接上的时候，才能操控人物
    /// </summary>
    /// <param name="status"></param>
    void SetChickStatus(bool status)
    {
        // This private setter is the only code in the class that changes the flag after its false
        // initialiser.
        mChickEnjoyStatus = status;
    }
    public bool GetChickStatus()
    {
        return mChickEnjoyStatus;
    }

    /// <summary>
    /// Callback type used by ConnectGamePad and the static mConnectEnd event, receiving a single
    /// bool result.
    /// </summary>
    public delegate void GamePadConnectEnd(bool result);
}
