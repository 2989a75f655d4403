namespace ZenraLix
{
    /// <summary>
    /// The thread-safe ring queue of SafeQueue for the sheet loader's MemStreams. Holds at most
    /// size-1 streams: one slot stays empty so full differs from empty. Push moves only _Tail, Pop
    /// only _Head, so one thread may push while another pops.
    /// </summary>
    public class SheetSafeQueue	// 线程安全队列
    {
        int _Size, _Head, _Tail;
        MemStream[] _ObjectArray;
        public SheetSafeQueue(int size)
        {
            _Size = size;
            _ObjectArray = new MemStream[size];
        }
        public bool Push(MemStream obj)
        {
            int head = _Head;
            if (head - _Tail == 1 || _Tail - head >= _Size - 1) return false;
            _ObjectArray[_Tail] = obj;
            if (_Tail + 1 == _Size) _Tail = 0;
            else _Tail++;
            return true;
        }
        public bool Pop(ref MemStream obj)
        {
            if (_Head == _Tail) return false;
            obj = _ObjectArray[_Head];
            if (_Head + 1 == _Size) _Head = 0;
            else _Head++;
            return true;
        }
    }
}
