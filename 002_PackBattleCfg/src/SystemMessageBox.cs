/*
 * Shows native alert dialogs with one or two buttons through PluginTool, passing each button's
 * callback as a string. When no cancel callback is given, the fixed string "Main:OnQuitGame:" is
 * sent in its place. The activity indicator and directory copy methods have empty bodies.
 */
using UnityEngine;

/// <summary>
/// 系统消息弹框
/// </summary>
public class SystemMessageBox
{
	#region 在线提示消息

	/// <summary>
	/// 显示消息提示窗
	/// </summary>
	/// <param name="title">提示标题</param>
	/// <param name="message">消息正文</param>
	/// <param name="button">按钮文字</param>
	/// <param name="cancelDelegate">回调函数名.为null是，系统绑定QuitGame</param>
	public static void ShowCancel( string title, string message, string button, string cancelDelegate = null )
	{
		if (cancelDelegate == null) {
			// string.Format with no arguments returns the text unchanged here.
			string _logMessage = string.Format ("Main:OnQuitGame:");
		    PluginTool.instance.AndroidMess(title, message, button, _logMessage);
		} else {
            PluginTool.instance.AndroidMess(title, message, button, cancelDelegate);
        }
    }
	/// <summary>
	///  弹出提示.
	/// </summary>
	/// <param name="message">提示内容</param>
	/// <param name="strTitle">提示标题</param>
	/// <param name="strOK">确定按钮 文字提示</param>
	public static void MessageErrorBox(string message, string strTitle= "title", string strOK="ok")
	{
		// A null or empty message shows no dialog; otherwise the dialog is sent with a null
		// callback string.
		if (string.IsNullOrEmpty (message)) {
			return;
		}
	    PluginTool.instance.AndroidMess(strTitle, message, strOK, null);
    }

	public static void ShowCancelAndOther( string title, string message, string button, string other, string cancelDelegate = null, string otherDelegate = null )
	{
		if (cancelDelegate == null) {
			string _logMessage = string.Format ("Main:OnQuitGame:");
		    // Only the first button gets the default callback; otherDelegate is forwarded as
		    // given, even when it is null.
		    PluginTool.instance.AndroidMessDoubleButton(title, message, button,other, _logMessage, otherDelegate);
		} else {
            PluginTool.instance.AndroidMessDoubleButton(title, message, button,other, cancelDelegate, otherDelegate);
        }
    }

	/// <summary>
	///  通用转圈.
	/// </summary>
	/// <param name="message">消息内容</param>
	public static void ShowActivityIndicator( string message )
	{
	}

	/// <summary>
	/// 取消通用转圈
	/// </summary>
	public static void StopActivityIndicator()
	{
	}

	#endregion

	#region 文件操作		ONLINE

	/// <summary>
	/// 复制文件夹
	/// </summary>
	/// <param name="src">Source.</param>
	/// <param name="dest">Destne.</param>
	public static void CopyDirectory( string src, string dest )
	{
	}

	/// <summary>
	/// The body is empty, so no directory is copied and no message is shown.
	/// </summary>
	public static void CopyDirectoryAsync( string fromDir, string toDir, string message )
	{
	}
	#endregion
}
