using System;
using System.Collections.Generic;
using Common;

/// <summary>
/// One client event: an event id and the parameters its raiser added, read back by index by the
/// handlers that ClientEventManager calls. The event is not handed out before its active time
/// (see SetTimelock and SetTimeLapse).
/// </summary>
public class ClientEvent
{
    private GameEventID mID;
    private List<object> mParameters = new List<object>();
    private float mActiveTime;

    public void SetID(GameEventID id)
    {
        mID = id;
    }

    public GameEventID GetID()
    {
        return mID;
    }

    /// <summary>
    /// The event is held back until Time.time reaches the given time.
    /// </summary>
    public void SetTimelock(float time)
    {
        mActiveTime = time;
    }

    /// <summary>
    /// The event is held back for the given seconds from now.
    /// </summary>
    public void SetTimeLapse(float seconds)
    {
        mActiveTime = UnityEngine.Time.time + seconds;
    }

    public float GetActiveTime()
    {
        return mActiveTime;
    }

    public void AddParameter(object param)
    {
        mParameters.Add(param);
    }

    public void AddParameter<T>(T param)
    {
        mParameters.Add(param);
    }

    public int GetParametersCout()
    {
        return mParameters.Count;
    }

    /// <summary>
    /// The parameter at index when it is a T, else default(T).
    /// </summary>
    public T GetParameter<T>(int index = 0)
    {
        object param = GetParameterObject(index);
        if (param is T)
        {
            return (T)param;
        }
        return default(T);
    }

    /// <summary>
    /// Sets value to the parameter at index when it is a T; otherwise value keeps what it held.
    /// </summary>
    public void GetParameter<T>(ref T value, int index)
    {
        object param = GetParameterObject(index);
        if (param is T)
        {
            value = (T)param;
        }
    }

    public void GetParameterString(ref string value, int index = 0)
    {
        object param = GetParameterObject(index);
        if (param != null)
        {
            value = param as string ?? param.ToString();
        }
    }

    public void GetParameterBool(ref bool value, int index)
    {
        IConvertible param = GetParameterObject(index) as IConvertible;
        if (param != null)
        {
            value = Convert.ToBoolean(param);
        }
    }

    public void GetParameterByte(ref byte value, int index)
    {
        IConvertible param = GetParameterObject(index) as IConvertible;
        if (param != null)
        {
            value = Convert.ToByte(param);
        }
    }

    public void GetParameterFloat(ref float value, int index)
    {
        IConvertible param = GetParameterObject(index) as IConvertible;
        if (param != null)
        {
            value = Convert.ToSingle(param);
        }
    }

    public void GetParameterInt32(ref int value, int index)
    {
        IConvertible param = GetParameterObject(index) as IConvertible;
        if (param != null)
        {
            value = Convert.ToInt32(param);
        }
    }

    public void GetParameterInt64(ref long value, int index)
    {
        IConvertible param = GetParameterObject(index) as IConvertible;
        if (param != null)
        {
            value = Convert.ToInt64(param);
        }
    }

    public void GetParameterUInt32(ref uint value, int index)
    {
        IConvertible param = GetParameterObject(index) as IConvertible;
        if (param != null)
        {
            value = Convert.ToUInt32(param);
        }
    }

    public void GetParameterUInt64(ref ulong value, int index)
    {
        IConvertible param = GetParameterObject(index) as IConvertible;
        if (param != null)
        {
            value = Convert.ToUInt64(param);
        }
    }

    /// <summary>
    /// Empties the event so that ClientEventManager can hand it out again.
    /// </summary>
    public void Reset()
    {
        mID = default(GameEventID);
        mParameters.Clear();
        mActiveTime = 0.0f;
    }

    private object GetParameterObject(int index)
    {
        if (index < 0 || index >= mParameters.Count)
        {
            return null;
        }
        return mParameters[index];
    }
}
