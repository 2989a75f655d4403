/*
 * Holds the client's text table and builds parameterised "dynamic" strings on top of it. Static
 * strings live in one shared character buffer, and two id-to-packed-int indexes point into it: one
 * filled from a cache file, one from strings received at runtime. When getString misses, it calls
 * GetStringC2S once for that id and returns a placeholder; receiveString later appends the text,
 * fires the stored callbacks, and retries every pending dynamic string. Dynamic strings arrive as
 * a bit stream holding a format-string id and its parameters. buildDynString parses the format,
 * then substitutes the values, and can pause until referenced strings arrive.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

using  ZenraLix;

using System.Xml.Serialization;

using DebugLog = Common.DebugLog;

using T3GameClient;

using UnityEngine;

namespace GalsaTix
{
    public class StringManagerClient
    {
        /// <summary>
        /// Sentinel ids for "no string"; getDynString treats EmptyDynStringId as already resolved.
        /// </summary>
        public enum TEmptyId
        {
            EmptyStringId = 0,
            EmptyDynStringId = Int32.MaxValue
        }
        /// <summary>
        /// One entry per value kind a format string can carry; buildDynString maps the tags s, i,
        /// t, $ and m to the first five.
        /// </summary>
        public enum TParamType
        {
            string_id,
            integer,
            time,
            money,
            dyn_string_id,
            sheet_id
        }

        /// <summary>
        /// Used only inside LoadCache's error message.
        /// </summary>
        private const string CACHE_FILE_NAME = "StringCache";
        /// <summary>
        /// Equals 2^22, the largest start offset the 22 position bits of a packed index can hold;
        /// the packing code itself uses the literal 10 for the shift.
        /// </summary>
        private const int MaxStringBufferLength = 4194304;
        private const int MaxSingleStringLength = 1024;
        private const short StringPositionBits = 22;
        private const short StringLengthBits = 10;
        /// <summary>
        /// Same value as the literal 0x3FF that getString, receiveString and InitReceivedStrings
        /// use to mask and cap a string's length.
        /// </summary>
        private const int StringLengthMask = 1023;
        public static bool MustReleaseStaticArrays = true;

        /// <summary>
        /// Buffer length right after the cache load; Reset truncates the buffer back to this point,
        /// dropping strings received at runtime.
        /// </summary>
        private int mReceivedStringsLength;

        public StringManagerClient()
        {
            // Ids already requested with GetStringC2S and not yet received; getString checks this
            // list so each id is only requested once.
            _WaitingStrings = new List<uint>();
            // Maps a dynamic string id to its completed TDynStringInfo.
            _ReceivedDynStrings = new Hashtable();
            // Maps a dynamic string id to a TDynStringInfo that could not be finished yet.
            _WaitingDynStrings = new Hashtable();
            _StringsCallbacks = new StringCallbacksContainer();
            _DynStringsCallbacks = new StringCallbacksContainer();

            // Pool of BitMemStream objects that hold dynamic-string parameters until the string is
            // built.
            _BitMemPool = new SafeQueue(100);
        }

        /// <summary>
        /// All static strings joined end to end; the index dictionaries store where each one starts
        /// and how long it is.
        /// </summary>
        private StringBuilderEx _ReceivedStringsBuffer = new StringBuilderEx();

        /// <summary>
        /// Entries from the cache file. Each value is (start &lt;&lt; 10) | length, for example
        /// start 5000 and length 12 give 5120012.
        /// </summary>
        private Dictionary<uint, int> _ReceivedStringsIdx = new Dictionary<uint, int>();
        /// <summary>
        /// Entries added at runtime by receiveString; Reset clears these because they point past
        /// mReceivedStringsLength.
        /// </summary>
        private Dictionary<uint, int> _ReceivedStringsIdxEx = new Dictionary<uint, int>();
        private List<uint> _WaitingStrings;
        private Hashtable _ReceivedDynStrings;
        private Hashtable _WaitingDynStrings;
        private StringCallbacksContainer _StringsCallbacks;
        private StringCallbacksContainer _DynStringsCallbacks;
        private static string _WaitString = null;
        private static StringManagerClient _Instance;
        private readonly SafeQueue _BitMemPool;

        /// <summary>
        /// Lazily creates the shared instance on first call.
        /// </summary>
        public static StringManagerClient instance()
        {
            if (_Instance == null)
            {
                _Instance = new StringManagerClient();
            }
            return _Instance;
        }
        /// <summary>
        /// Clearing _Instance makes the next instance() call build a new, empty manager.
        /// </summary>
        public static void release(bool mustReleaseStaticArrays)
        {
            if (_Instance != null)
            {
                bool old = MustReleaseStaticArrays;
                MustReleaseStaticArrays = mustReleaseStaticArrays;
                MustReleaseStaticArrays = old;
                _Instance = null;

            }
        }

        /// <summary>
        /// Returns false when the byte array is null or cannot be parsed; on success the cache is
        /// the base that Reset returns to.
        /// </summary>
        public bool LoadCache(byte[] cacheFile)
        {
            if (cacheFile == null)
            {
                Debug.LogError("cacheFile not found" + CACHE_FILE_NAME);
                return false;
            }

            if (!InitReceivedStrings(cacheFile))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks in the cache index first, then the runtime index, so an id present in both
        /// resolves to the cache entry. receives reports the dictionary that was searched last,
        /// which is the runtime one on a miss.
        /// </summary>
        private bool GetStringByID(uint stringID, out int compLength, out Dictionary<uint, int> receives)
        {
            bool hasString = _ReceivedStringsIdx.TryGetValue(stringID, out compLength);
            if (!hasString)
            {
                hasString = this._ReceivedStringsIdxEx.TryGetValue(stringID, out compLength);
                receives = this._ReceivedStringsIdxEx;
            }
            else
            {
                receives = this._ReceivedStringsIdx;
            }
            return hasString;
        }

        /// <summary>
        /// Returns true with the text on a hit. On a miss it returns false and writes a placeholder
        /// string containing the id into result, so callers can display something in the meantime.
        /// </summary>
        public bool getString(UInt32 stringId, ref string result)
        {
            try
            {
                int compLength = 0;
                Dictionary<uint, int> receivers = null;
                bool hasString = this.GetStringByID(stringId, out compLength, out receivers);
                if (!hasString)
                {
                    // Without this check, every lookup of a missing id would send another request.
                    if (!_WaitingStrings.Contains(stringId))
                    {

                        _WaitingStrings.Add(stringId);
                        LorvoNor.MsgString.GetStringC2S(stringId);

                    }
                    result = "<WAIT STR %u>" + stringId;

                    return false;
                }

                // The cast to uint before shifting matters: a start near the 2^22 limit shifted
                // left by 10 sets the int's sign bit, and an unsigned shift still recovers the
                // start offset.
                int start = (int)((uint)compLength >> 10);
                int size = compLength & 0x3ff;

                // Reads the slice out of the shared buffer, so only the text up to the recorded
                // length is returned.
                result = _ReceivedStringsBuffer.ToString(start, size);
                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// The callback fires immediately if the string is known; otherwise it is stored under the
        /// id and fired once by receiveString.
        /// </summary>
        public void waitString(UInt32 stringId, ref IStringWaitCallback pcallback)
        {
            string str = String.Empty;
            bool hasString = getString(stringId, ref str);
            if (hasString == true)
            {
                pcallback.onStringAvailable(stringId, ref str);
            }
            else
            {
                _StringsCallbacks.Insert(stringId, ref pcallback);
            }

        }

        /// <summary>
        /// The empty sentinel returns true and leaves result as the caller passed it.
        /// </summary>
        public bool getDynString(UInt32 dynStringId, ref string result)
        {
            if (dynStringId == (int)TEmptyId.EmptyDynStringId)
            {
                return true;
            }

            bool hasString = _ReceivedDynStrings.Contains(dynStringId);
            if (hasString == true)
            {
                TDynStringInfo info = (TDynStringInfo)(_ReceivedDynStrings[dynStringId]);

                result = info.Str;

                // A completed string should not also be pending; any leftover pending entry is
                // dropped here.
                if (_WaitingDynStrings.Contains(dynStringId))
                {
                    DebugLog.Log("CStringManager::getDynString : the string" + dynStringId + "is received but still in _WaintingDynStrings !");
                    _WaitingDynStrings.Remove(dynStringId);
                }
                return true;
            }
            else
            {
                // Ids that never came through receiveDynString are unknown and get a placeholder.
                bool hasString2 = _WaitingDynStrings.Contains(dynStringId);
                if (hasString2 == false)
                {
                    result = "<UNKNOWN DYNSTR %u>" + dynStringId;
                    return false;
                }
                else
                {
                    TDynStringInfo info = (TDynStringInfo)(_WaitingDynStrings[dynStringId]);
                    // A pending string may finish now if the strings it references have arrived
                    // since; on success it moves from the pending table to the received table.
                    if (buildDynString(ref info) == true)
                    {
                        result = info.Str;
                        _ReceivedDynStrings.Add(dynStringId, info);
                        _WaitingDynStrings.Remove(dynStringId);
                        return true;
                    }
                    else
                    {
                        result = "<WAIT DYNSTR %u>" + dynStringId;
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Works like waitString, but for dynamic strings; the stored callback is fired from
        /// receiveString or receiveDynString.
        /// </summary>
        public void waitDynString(UInt32 stringId, ref IStringWaitCallback pcallback)
        {
            string str = String.Empty;
            bool hasString = getDynString(stringId, ref str);
            if (hasString == true)
            {
                pcallback.onDynStringAvailable(stringId, ref str);
            }
            else
            {
                _DynStringsCallbacks.Insert(stringId, ref pcallback);
            }
        }

        /// <summary>
        /// Stores text for an id, notifies its waiters, then completes any dynamic strings that
        /// depended on it. Exceptions are logged and swallowed.
        /// </summary>
        public void receiveString(UInt32 stringId, string str)
        {
            try
            {
                if (_WaitingStrings.Contains(stringId))
                {
                    _WaitingStrings.Remove(stringId);
                }

                int compLength = 0;
                Dictionary<uint, int> receivers = null;
                bool hasString = this.GetStringByID(stringId, out compLength, out receivers);

                if (hasString)
                {
                    int start = (int)((uint)compLength >> 10);
                    int size = compLength & 0x3ff;

                    string oldStr = _ReceivedStringsBuffer.ToString(start, size);

                    // If the server sends different text for an id, only the old index entry is
                    // removed; the old characters stay in the buffer, and the id is then re-added
                    // to the runtime index.
                    if (oldStr != str && receivers != null)
                    {

                        receivers.Remove(stringId);

                        hasString = false;
                    }
                }
                if (!hasString)
                {
                    // Same packing as the cache load: the current buffer length becomes the start.
                    // For a buffer of 300 chars and a 7-char string, the value is 300 << 10 | 7 =
                    // 307207.
                    int compLength2 = _ReceivedStringsBuffer.Length;
                    compLength2 <<= 10;
                    int mlen = str.Length;
                    // Lengths of 1023 or more are recorded as 1023, so getString returns at most
                    // the first 1023 characters even though the whole text is appended.
                    if (mlen >= 0x3FF)
                    {
                        mlen = 0x3FF;
                    }
                    compLength2 |= mlen;

                    // The limit is checked against the current length, so the last string appended
                    // may run past it. When full, the method returns before notifying waiters, and
                    // the id has already left _WaitingStrings.
                    if (_ReceivedStringsBuffer.Length >= MaxStringBufferLength)
                    {
                        UnityEngine.Debug.LogError("Too much strings in the cache , try remove some string !!!");
                        return;
                    }


                    _ReceivedStringsBuffer.AppendFormat("{0}", str);


                    this._ReceivedStringsIdxEx.Add(stringId, compLength2);
                }

                // Waiters are notified even when identical text was already stored; the whole
                // entry is erased afterwards.
                List<IStringWaitCallback> array = this._StringsCallbacks.Find(stringId);
                if (array != null && array.Count != 0)
                {
                    foreach (IStringWaitCallback callback in array)
                    {
                        callback.onStringAvailable(stringId, ref str);
                    }
                    this._StringsCallbacks.Erase(stringId);
                }

                // getDynString moves a finished entry out of _WaitingDynStrings, which changes the
                // Hashtable being enumerated. So the scan breaks after each success and starts
                // over, and it ends after a pass in which nothing could be built.
                bool restart = true;
                while (restart)
                {
                    restart = false;
                    IDictionaryEnumerator _WaitingDynStrCallBack = _WaitingDynStrings.GetEnumerator();
                    while (_WaitingDynStrCallBack.MoveNext())
                    {
                        string dynStr = string.Empty;
                        UInt32 dynStrId = (UInt32)(_WaitingDynStrCallBack.Key);

                        if (getDynString(dynStrId, ref dynStr))
                        {
                            List<IStringWaitCallback> waitCallbacks = this._DynStringsCallbacks.Find(dynStrId);
                            if (waitCallbacks != null && waitCallbacks.Count != 0)
                            {
                                foreach (IStringWaitCallback callback in waitCallbacks)
                                {
                                    callback.onDynStringAvailable(dynStrId, ref dynStr);
                                }
                                this._DynStringsCallbacks.Erase(dynStrId);
                            }
                            restart = true;
                            break;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// All views share one 64-bit field. Each setter overwrites Money, and the 32-bit getters
        /// read its low 32 bits, so an Integer of -1 stored and read back gives -1.
        /// </summary>
        public struct UnionValue
        {
            public UInt64 Money;
            public UInt32 StringId
            {
                set { Money = (UInt64)value; }
                get { return (UInt32)Money; }
            }
            public int Integer
            {
                set { Money = (UInt64)value; }
                get { return (int)Money; }
            }
            public UInt32 Time
            {
                set { Money = (UInt64)value; }
                get { return (UInt32)Money; }
            }
            public UInt32 DynStringId
            {
                set { Money = (UInt64)value; }
                get { return (UInt32)Money; }
            }
        }

        public struct TParamValue
        {
            public TParamType Type;
            /// <summary>
            /// Index of the '%' in the format string; the token replaced there is always two
            /// characters long.
            /// </summary>
            public int ReplacementPoint;
            public UnionValue Value;
        };


        /// <summary>
        /// The stream is read as the dynamic string's own id, then the id of its format string,
        /// then the parameters, which stay in the stream for buildDynString.
        /// </summary>
        public void receiveDynString(BitMemStream bms)
        {
            TDynStringInfo info = new TDynStringInfo();
            info.Status = TDynStringInfo.TStatus.received;

            UInt32 stringId = 0;
            bms.Serial(ref stringId);

            UInt32 tmpStringId = 0;
            bms.Serial(ref tmpStringId);
            info.StringId = tmpStringId;

            // The pooled stream takes a clone of the incoming one; buildDynString returns it to
            // the pool once the string is complete.
            BitMemStream message = GetFreeBitMemStream();
            if (message == null)
            {
                return;
            }
            message.Clone(bms);
            info.Message = message;
            buildDynString(ref info);
            if (info.Status == TDynStringInfo.TStatus.complete)
            {
                // If the id was already received, the earlier entry is kept, but the pending entry
                // is still removed and waiters are still notified with the new text.
                if (_ReceivedDynStrings.ContainsKey(stringId) == false)
                {
                    _ReceivedDynStrings.Add(stringId, info);
                }
                _WaitingDynStrings.Remove(stringId);

                List<IStringWaitCallback> array = this._DynStringsCallbacks.Find(stringId);
                if (array != null && array.Count != 0)
                {
                    foreach (IStringWaitCallback callback in array)
                    {
                        string dynStr = info.Str;
                        callback.onDynStringAvailable(stringId, ref dynStr);
                    }
                    this._DynStringsCallbacks.Erase(stringId);
                }
            }
            else
            {
                // Incomplete strings are parked here; receiveString retries them whenever a new
                // static string arrives.
                if (_WaitingDynStrings.ContainsKey(stringId) == false)
                {
                    _WaitingDynStrings.Add(stringId, info);
                }
            }
        }

        /// <summary>
        /// Detaches one callback from every id it waits on in both containers, for example when the
        /// waiting object goes away.
        /// </summary>
        public void removeStringWaiter(IStringWaitCallback callback)
        {
            bool restart = true;
            while (restart)
            {
                restart = false;
                // Erasing while enumerating the container is not allowed, so the scan restarts
                // after each removal. Only the given callback is removed; the id entry is erased
                // once no other waiters remain on it.
                foreach (var i in _StringsCallbacks)
                {
                    List<IStringWaitCallback> array = i.Value;
                    if (array.Contains(callback))
                    {
                        array.Remove(callback);
                        if (array.Count == 0)
                        {
                            _StringsCallbacks.Erase(i.Key);
                        }
                        restart = true;
                        break;
                    }
                }
            }

            // The same restart scan for dynamic-string waiters. Because it repeats until no list
            // holds the callback, a callback registered under several ids is removed from each.
            restart = true;
            while (restart)
            {
                restart = false;
                foreach (var i in _DynStringsCallbacks)
                {
                    List<IStringWaitCallback> array = i.Value;
                    if (array != null && array.Contains(callback))
                    {
                        array.Remove(callback);
                        if (array.Count == 0)
                        {
                            _DynStringsCallbacks.Erase(i.Key);
                        }
                        restart = true;
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// State of one dynamic string as it moves through received, then serialized (parameters
        /// read), then complete (final text in Str).
        /// </summary>
        public class TDynStringInfo
        {
            public enum TStatus
            {
                received,
                serialized,
                complete
            }
            public TStatus Status;
            /// <summary>
            /// Holds the unread parameters; it is used only while Status is received.
            /// </summary>
            public BitMemStream Message;
            /// <summary>
            /// Id of the format string, not of the dynamic string itself.
            /// </summary>
            public UInt32 StringId;
            /// <summary>
            /// Holds the format text after parsing and is replaced by the final text on completion.
            /// </summary>
            public string Str;

            public List<TParamValue> Params;

            public TDynStringInfo()
            {
                Status = TStatus.received;
                Message = null;
                StringId = 0;
                Str = null;
                Params = new List<TParamValue>();

                AllocateCount++;
            }

            /// <summary>
            /// Counts every construction; the shown code never lowers it.
            /// </summary>
            public static int AllocateCount = 0;
        }

        /// <summary>
        /// Runs in two resumable phases and returns false whenever a needed string is missing.
        /// Phase one parses the format and reads each parameter from Message in order; phase two
        /// substitutes the values. Because Status records progress, a later call picks up at the
        /// phase that stopped.
        /// </summary>
        public bool buildDynString(ref TDynStringInfo dynInfo)
        {
            if (dynInfo.Status == TDynStringInfo.TStatus.received)
            {
                //get the base string format
                if (getString(dynInfo.StringId, ref dynInfo.Str) == false)
                {
                    // The string is not received yet.
                    return false;
                }

                //parse format string for options

                char[] strArray = dynInfo.Str.ToCharArray();
                // Example: "Hi %s, you have %i gold" yields a string_id parameter at 3 and an
                // integer parameter at 16, read from Message in that order.
                int strLen = dynInfo.Str.Length;
                int readIndex;
                for (readIndex = 0; readIndex < strLen; ++readIndex)
                {
                    if (strArray[readIndex] == '%')
                    {
                        ++readIndex;

                        // "%%" produces no parameter; the second '%' is skipped here and collapsed
                        // later. A trailing lone '%' is also ignored.
                        if (readIndex < strLen && strArray[readIndex] != '%')
                        {
                            TParamValue value = new TParamValue();
                            // -1 because we already incremented it
                            value.ReplacementPoint = readIndex - 1;

                            // Each tag reads a value of a fixed width from the stream. If a read
                            // fails, a default is used and the remaining tags keep reading.
                            switch (strArray[readIndex])
                            {
                                case 's':
                                    value.Type = TParamType.string_id;
                                    try
                                    {
                                        UInt32 tmpValue = 0;
                                        dynInfo.Message.Serial(ref tmpValue);
                                        value.Value.StringId = tmpValue;
                                    }
                                    catch (Exception ex)
                                    {
                                        value.Value.StringId = 0;
                                        DebugLog.Log("Exception: " + ex.ToString());
                                    }
                                    break;

                                case 'i':
                                    value.Type = TParamType.integer;
                                    try
                                    {
                                        int tmpValue = 0;
                                        dynInfo.Message.Serial(ref tmpValue);
                                        value.Value.Integer = tmpValue;
                                    }
                                    catch (Exception ex)
                                    {
                                        value.Value.Integer = 0;
                                        DebugLog.Log("dynInfo: " + dynInfo.StringId + " " + dynInfo.Str + " " + strLen + " " + readIndex + " " + "Exception: " + ex.ToString());
                                        DebugLog.Log("dynInfoMsg: " + dynInfo.Message.BufferLengthR + " " + dynInfo.Message.LengthR);
                                    }
                                    break;

                                case 't':
                                    value.Type = TParamType.time;
                                    try
                                    {
                                        UInt32 tmpValue = 0;
                                        dynInfo.Message.Serial(ref tmpValue);
                                        value.Value.Time = tmpValue;
                                    }
                                    catch (Exception ex)
                                    {
                                        value.Value.Time = 0;
                                        DebugLog.Log("Exception: " + ex.ToString());
                                    }
                                    break;

                                case '$':
                                    value.Type = TParamType.money;
                                    try
                                    {
                                        UInt64 tmpValue = 0;
                                        dynInfo.Message.Serial(ref tmpValue);
                                        value.Value.Money = tmpValue;
                                    }
                                    catch (Exception ex)
                                    {
                                        value.Value.Money = 0;
                                        DebugLog.Log("Exception: " + ex.ToString());
                                    }
                                    break;

                                case 'm':
                                    value.Type = TParamType.dyn_string_id;
                                    try
                                    {
                                        UInt32 tmpValue = 0;
                                        dynInfo.Message.Serial(ref tmpValue);
                                        value.Value.DynStringId = tmpValue;
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed read falls back to the empty sentinel, which
                                        // getDynString resolves to an empty substitution.
                                        value.Value.DynStringId = (UInt32)TEmptyId.EmptyDynStringId;
                                        DebugLog.Log("Exception: " + ex.ToString());
                                    }
                                    break;

                                // An unknown tag aborts with Status still received.
                                default:
                                    DebugLog.Log("Error: unknown replacement tag" + strArray[readIndex]);
                                    return false;
                            }

                            dynInfo.Params.Add(value);
                        }
                    }
                }
                // From here on the parameters are held in Params, so retries skip the parsing and
                // the stream reads.
                dynInfo.Status = TDynStringInfo.TStatus.serialized;
            }

            if (dynInfo.Status == TDynStringInfo.TStatus.serialized)
            {
                //replace options in string
                string newString = string.Empty;
                // lastPoint marks where the next copy of literal text starts. In the example
                // above, the string after "Hi " moves it to 5, the integer after ", you have "
                // moves it to 18, and " gold" is appended last.
                int lastPoint = 0;

                foreach (TParamValue value in dynInfo.Params)
                {
                    switch (value.Type)
                    {
                        // A missing referenced string stops the build with Status still
                        // serialized, and getString has then requested it; a later receiveString
                        // retries this string.
                        case TParamType.string_id:
                            string subString = string.Empty;
                            if (getString(value.Value.StringId,
                                          ref subString) == false)
                            {
                                // The string is not received yet.
                                return false;
                            }
                            newString += dynInfo.Str.Substring(lastPoint, value.ReplacementPoint - lastPoint);
                            newString += subString;
                            lastPoint = value.ReplacementPoint + 2;
                            break;

                        case TParamType.integer:
                            newString += dynInfo.Str.Substring(lastPoint, value.ReplacementPoint - lastPoint)
                                        + value.Value.Integer.ToString();
                            lastPoint = value.ReplacementPoint + 2;
                            break;

                        case TParamType.time:
                            string tiemStr = string.Empty;
                            UInt32 it = value.Value.Time;
                            // Values below 3600 (60*60) are formatted with GetSecondMinuteStr, and
                            // larger ones with GetSecondMinuteHourStr.
                            if (it < 60 * 60)
                            {
                                tiemStr = CountDownManager.GetInstance().GetSecondMinuteStr(it);
                            }
                            else
                            {
                                tiemStr = CountDownManager.GetInstance().GetSecondMinuteHourStr(it);
                            }

                            newString += dynInfo.Str.Substring(lastPoint, value.ReplacementPoint - lastPoint)
                                        + tiemStr;
                            lastPoint = value.ReplacementPoint + 2;
                            break;

                        case TParamType.money:
                            newString += dynInfo.Str.Substring(lastPoint, value.ReplacementPoint - lastPoint)
                                        + value.Value.Money.ToString();
                            lastPoint = value.ReplacementPoint + 2;
                            break;

                        case TParamType.dyn_string_id:
                            string subDynString = string.Empty;
                            // Nested dynamic strings must already be resolvable; an id never
                            // received makes this build fail.
                            if (getDynString(value.Value.DynStringId,
                                             ref subDynString) == false)
                            {
                                return false;
                            }
                            newString += dynInfo.Str.Substring(lastPoint, value.ReplacementPoint - lastPoint)
                                        + subDynString;
                            lastPoint = value.ReplacementPoint + 2;
                            break;

                        default:
                            DebugLog.Log("Unknown parameter type.");
                            break;
                    }
                }

                // Appends the literal text after the last token, or the whole format when there
                // are no parameters.
                newString += dynInfo.Str.Substring(lastPoint, dynInfo.Str.Length - lastPoint);

                //remove backspace markers and collapse escaped percent signs
                int pos = 0;
                while (pos < newString.Length)
                {
                    // A backspace character (code 8) is removed together with the character after
                    // it.
                    if (newString[pos] == 8)
                    {
                        newString = newString.Remove(pos, 2);
                    }
                    else if (newString[pos] == '%' &&
                        pos < (newString.Length - 1) &&
                        newString[pos + 1] == '%')
                    {
                        // Collapses "%%" into one '%', so "50%% off" becomes "50% off". pos does
                        // not advance, so the remaining '%' is checked again.
                        newString = newString.Remove(pos, 1);
                    }
                    else
                    {
                        ++pos;
                    }
                }

                dynInfo.Status = TDynStringInfo.TStatus.complete;
                // The parameter stream has been fully read, so it goes back to the pool for the
                // next receiveDynString.
                GiveBackBitMemStream(dynInfo.Message);
                dynInfo.Str = newString;
                return true;
            }

            if (dynInfo.Status == TDynStringInfo.TStatus.complete)
            {
                return true;
            }

            DebugLog.Log("Inconsistent dyn string status" + dynInfo.Status.ToString());
            return false;
        }

        /// <summary>
        /// Reuses a pooled stream after resetting it, or creates a new one when the pool is empty.
        /// </summary>
        private BitMemStream GetFreeBitMemStream()
        {
            BitMemStream bm = null;
            if (_BitMemPool.Pop(ref bm))
            {
                bm.Reset();
            }
            else
            {
                bm = new BitMemStream(true);
            }

            return bm;
        }

        private void GiveBackBitMemStream(BitMemStream bm)
        {
            _BitMemPool.Push(bm);
            bm = null;
        }

        /// <summary>
        /// Drops runtime state but keeps the cache. The buffer is cut back to its post-load length
        /// and the runtime index that points past that length is cleared. Waiting ids and callbacks
        /// are left as they are.
        /// </summary>
        public void Reset()
        {
            _ReceivedStringsBuffer.Length = this.mReceivedStringsLength;
            _ReceivedDynStrings.Clear();
            _WaitingDynStrings.Clear();
            this._ReceivedStringsIdxEx.Clear();
        }

        /// <summary>
        /// Rebuilds the static table from the cache bytes. Returns false for empty input, a full
        /// buffer, or an exception.
        /// </summary>
        private bool InitReceivedStrings(byte[] cacheFile)
        {
            try
            {
                if (cacheFile == null)
                {
                    return false;
                }

                if (cacheFile.Length <= 0)
                {
                    UnityEngine.Debug.LogWarning("cacheFile.Length <= 0");
                    return false;
                }
                MemStream ms = new MemStream(cacheFile, cacheFile.Length, false);
                ms.Move(-4);
                uint len7 = 0;
                ms.Serial(ref len7);
                // All string state is cleared first, so loading a second cache replaces the first
                // instead of merging with it.
                _ReceivedStringsIdx.Clear();
                _ReceivedStringsBuffer.Length = 0;
                _ReceivedDynStrings.Clear();
                _WaitingDynStrings.Clear();
                this._ReceivedStringsIdxEx.Clear();

                UInt32 stringId = 0;

                String str = String.Empty;
                
                // Records are read as (id, unicode string) pairs until the stream position reaches
                // its length.
                while (ms.GetPos() < ms.Length())
                {
                    try
                    {
                        ms.Serial(ref stringId);
                        ms.SerialUnicodeString(ref str);
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError("string cache load error"+ex.Message);
                    }
                   
                    Dictionary<uint, int> outeer = null;
                    int compLenlength = 0;
                    // If an id appears twice, the first occurrence wins and later ones are logged
                    // and skipped.
                    if(this.GetStringByID(stringId,out compLenlength,out outeer))
                    {
                        Debug.LogWarning("dump string key "+stringId);
                        continue;
                    }

                    // Empty strings are not stored, so their ids stay unknown and getString will
                    // request them.
                    if(!string.IsNullOrEmpty(str))
                    {
                        int compLength = _ReceivedStringsBuffer.Length;
                        compLength <<= 10;
                        int mlen = str.Length;
                        if (mlen >= 0x3FF)
                        {
                            mlen = 0x3FF;
                        }
                        compLength |= mlen;

                        // When the buffer limit is reached, loading stops here with the strings
                        // appended so far.
                        if (_ReceivedStringsBuffer.Length >= MaxStringBufferLength)
                        {
                            UnityEngine.Debug.LogError("Too much strings in the cache , try remove some string !!!");
                            return false;
                        }


                        _ReceivedStringsBuffer.AppendFormat("{0}", str);


                        this._ReceivedStringsIdx.Add(stringId, compLength);
                    }                          
                }
                // Records the boundary that Reset truncates the buffer back to.
                this.mReceivedStringsLength = _ReceivedStringsBuffer.Length;
                return true;
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogError(ex.ToString());
                return false;
            }
        }
    }
}
