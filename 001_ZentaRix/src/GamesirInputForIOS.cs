/*
 * Exposes the iOS gamepad SDK's native functions to C# as public static wrappers. They cover
 * initialisation, the settings view, connecting, disconnecting, connection state, button state,
 * both thumbstick axes and both trigger values. Each wrapper makes one direct call to its extern
 * counterpart and returns the result unchanged, with no caching or checks. Because the externs are
 * bound to "__Internal", they resolve only in builds where that native code is linked into the app
 * binary, as Unity does for iOS plugins.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class GamesirInputForIOS
{
    //Unity向原生OC/C/C++传值时只能使用基本数据类型和字符数组(c字符串)，所以需要将字符串转化为char*（c字符串）
    //C#与C对应的数据类型对应
    [DllImport("__Internal")]
    private static extern void GamesirSDKInit();

    [DllImport("__Internal")]
    private static extern void GSGamePadShowSettingView();

    [DllImport("__Internal")]
    private static extern void GSGamePadConnectGamePad();

    [DllImport("__Internal")]
    private static extern void GSGamePadDisConnect();

    [DllImport("__Internal")]
    private static extern bool IsGamePadConnected();

    [DllImport("__Internal")]
    private static extern bool GSGamePadbuttonPressed(int button);

    [DllImport("__Internal")]
    private static extern float GSGamePadLeftThumbStickGetxAxis();

    [DllImport("__Internal")]
    private static extern float GSGamePadLeftThumbStickGetyAxis();

    [DllImport("__Internal")]
    private static extern float GSGamePadRightThumbStickGetxAxis();

    [DllImport("__Internal")]
    private static extern float GSGamePadRightThumbStickGetyAxis();

    [DllImport("__Internal")]
    private static extern float GSGamePadL2Getz();

    [DllImport("__Internal")]
    private static extern float GSGamePadR2Getz();


    /// <summary>
    /// The wrapper needs a different name from the private extern, because C# cannot declare two
    /// methods with the same name and signature.
    /// </summary>
    public static void GSGamesirSDKInit()
    {
        GamesirSDKInit();
    }


    #region 游戏手柄相关

    /// <summary>
    /// 显示设置界面
    /// </summary>
    public static void GamePadShowSettingView()
    {
        GSGamePadShowSettingView();
    }

    /// <summary>
    /// 开始搜索并连接到游戏手柄
    /// </summary>
    public static void GamePadScanAndConect()
    {
        GSGamePadConnectGamePad();
    }

    /// <summary>
    /// 手柄断开连接
    /// </summary>
    public static void GamePadDisconnect()
    {
        GSGamePadDisConnect();
    }

    /// <summary>
    /// 游戏手柄是否连接
    /// </summary>
    /// <returns></returns>
    public static bool IsConnected()
    {
        return IsGamePadConnected();
    }

    /// <summary>
    /// 获取游戏手柄按键按下状态
    /// </summary>
    /// <param name="button"></param>
    /// <returns></returns>
    public static bool GamePadbuttonPressed(int button)
    {
        // The button number is passed straight to native code as an int; which number means which
        // button is decided on the native side and is not checked here.
        return GSGamePadbuttonPressed(button);
    }

    /// <summary>
    /// 左摇杆返回X轴数值
    /// </summary>
    /// <returns></returns>
    public static float GamePadLeftThumbStickGetxAxis()
    {

        return GSGamePadLeftThumbStickGetxAxis();

    }

    /// <summary>
    /// 左摇杆返回Y轴数值
    /// </summary>
    /// <returns></returns>
    public static float GamePadLeftThumbStickGetyAxis()
    {

        return GSGamePadLeftThumbStickGetyAxis();

    }

    /// <summary>
    /// 右摇杆返回X轴数值
    /// </summary>
    /// <returns></returns>
    public static float GamePadRightThumbStickGetxAxis()
    {

        return GSGamePadRightThumbStickGetxAxis();

    }

    /// <summary>
    /// 右摇杆返回Y轴数值
    /// </summary>
    /// <returns></returns>
    public static float GamePadRightThumbStickGetyAxis()
    {

        return GSGamePadRightThumbStickGetyAxis();

    }

    /// <summary>
    /// 获取LeftTrigger
    /// </summary>
    /// <returns></returns>
    public static float GamePadL2Getz()
    {
        // Reads the trigger as an analogue float rather than a pressed flag; GamePadR2Getz below
        // does the same for the right trigger.
        return GSGamePadL2Getz();

    }

    /// <summary>
    /// 获取RightTrigger
    /// </summary>
    /// <returns></returns>
    public static float GamePadR2Getz()
    {
        return GSGamePadR2Getz();

    }
    #endregion
}
