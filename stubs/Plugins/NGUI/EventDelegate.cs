// Stand-in for the NGUI plug-in's EventDelegate: a callback held in a widget's event list (onClick, onChange, onFinished …) and executed by it.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();
    public delegate void CallbackByParameter(int param);

    Callback mCallback;
    CallbackByParameter mParamCallback;
    int mParam;
    public bool oneShot = false;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    // A delegate that calls call(param) when executed.
    public EventDelegate(CallbackByParameter call, int param)
    {
        mParamCallback = call;
        mParam = param;
    }

    bool isValid { get { return mCallback != null || mParamCallback != null; } }

    public bool Execute()
    {
        if (mParamCallback != null)
        {
            mParamCallback(mParam);
            return true;
        }
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return !isValid;
        Callback cb = obj as Callback;
        if (cb != null) return cb.Equals(mCallback);
        EventDelegate del = obj as EventDelegate;
        if (del == null) return false;
        if (ReferenceEquals(del, this)) return true;
        if (mParamCallback != null) return mParamCallback.Equals(del.mParamCallback) && mParam == del.mParam;
        return mCallback != null && mCallback.Equals(del.mCallback);
    }

    public override int GetHashCode()
    {
        if (mParamCallback != null) return mParamCallback.GetHashCode() ^ mParam;
        return mCallback != null ? mCallback.GetHashCode() : 0;
    }

    // Runs every delegate of the list; one-shot delegates are removed once run.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            // A null entry is removed here, whereas NGUI's EventDelegate.Execute leaves it in the
            // list and steps over it.
            if (del == null)
            {
                list.RemoveAt(i);
                continue;
            }
            // An exception from a callback leaves this loop here; NGUI's version catches and logs
            // it and goes on with the rest of the list.
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;
            if (del.oneShot)
            {
                list.RemoveAt(i);
                continue;
            }
            ++i;
        }
    }

    // Replaces the list's delegates with the callback.
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback);
        list.Clear();
        list.Add(del);
        return del;
    }

    // Replaces the list's delegates with one calling callback(param).
    public static EventDelegate Set(List<EventDelegate> list, CallbackByParameter callback, int param)
    {
        if (list == null) return null;
        EventDelegate del = new EventDelegate(callback, param);
        list.Clear();
        list.Add(del);
        return del;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    // Adds the callback unless the list already holds it.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate d = list[i];
            if (d != null && d.Equals(callback)) return d;
        }
        EventDelegate del = new EventDelegate(callback);
        del.oneShot = oneShot;
        list.Add(del);
        return del;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            EventDelegate d = list[i];
            if (d != null && d.Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
