/*
 * Keeps the number of lines in the server region and the line the client is on. Requests go out
 * through MsgBranchCast. Replies come back through OnGetLineNum and OnNewLine, which read one
 * value from a BitMemStream, store it and queue GEServiceBranchChange. OnNewLine also mirrors the
 * line into GameClient.LineId and queues GEFLUSHNEWLINE carrying the line number.
 */
using T3GameClient;
using ZenraLix;
using LorvoNor;
using Common;

public class ServerBranchManager : Singleton<ServerBranchManager>
{
    /// <summary>
    /// 大区分线数量
    /// </summary>
    public uint mLines = 0;

    /// <summary>
    /// 当前分线
    /// </summary>
    byte mCurLine = 0;

#region Public Fun  
    /// <summary>
    /// 检测是否可以切换分线
    /// </summary>
    /// <returns></returns>
    public bool CanChangeLine()
    {
        // Always allows a change; no condition is checked.
        return true;
    }

    /// <summary>
    /// 登陆服务器后初始化当前分线
    /// </summary>
    /// <param name="byLine"></param>
    /// <returns></returns>
    public void InitCurLine(byte byLine)
    {
        mCurLine = byLine;
    }

    /// <summary>
    /// 获取当前分线
    /// </summary>
    /// <returns></returns>
    public byte GetCurLine()
    {
        return mCurLine;
    }

    /// <summary>
    /// 获取大区分线数
    /// </summary>
    /// <returns></returns>
    public void GetBranchNum()
    {
        MsgBranchCast.SendToGetLineNum();
    }
#endregion

#region Process Message
    /// <summary>
    /// 获取分线数量
    /// </summary>
    /// <param name="stream"></param>
    public void OnGetLineNum(ref ZenraLix.BitMemStream stream)
    {
        if (stream == null)
        {
            return;
        }

        mLines = 1;
        stream.Serial(ref mLines);

        ClientEvent newEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEServiceBranchChange);        
    }

    /// <summary>
    /// 设置分线信息
    /// </summary>
    /// <param name="stream"></param>
    public void OnNewLine(ref ZenraLix.BitMemStream stream)
    {
        if (stream == null)
        {
            return;
        }

        byte cLine = 1;
        stream.Serial(ref cLine);
        mCurLine = cLine;
        // Keeps GameClient's line id equal to mCurLine after every server-assigned change.
        GameClient.GetInstance().LineId = cLine;

        ClientEvent newEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEServiceBranchChange);

        // The line number is attached only when AddEvent returns an event.
        ClientEvent flushEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEFLUSHNEWLINE);
        if (flushEvent != null)
        {
            flushEvent.SetID(GameEventID.GEFLUSHNEWLINE);
            flushEvent.AddParameter(cLine);
        }        
    }    
#endregion

#region Discard Function
    /// <summary>
    /// 清除信息
    /// </summary>
    /// <returns></returns>
    public void clear()
    {
        // The count resets to 1, not 0, while the current line resets to 0.
        mLines = 1;
        mCurLine = 0;
    }
#endregion

    /// <summary>
    /// 请求更换分线
    /// </summary>
    /// <param name="line"></param>
    public void RequestChangeLine(byte line)
    {
        MsgBranchCast.RequireChangeLine(line);
    }
}
