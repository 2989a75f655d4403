/*
 * Fixed-size ring buffer of ActionGeneric: Push writes at _Tail and Pop reads at _Head. Equal
 * indices mean empty, so at most size-1 items fit.
 */
namespace ZenraLix
{
    public class SafeQueue_ActionGeneric	// 线程安全队列
    {
        int _Size, _Head, _Tail;
        ActionGeneric[] _ObjectArray;
        public SafeQueue_ActionGeneric(int size)
        {
            _Size = size;
            _ObjectArray = new ActionGeneric[size];
        }
        public bool Push(ActionGeneric obj)
        {
            int head = _Head;
            // This is the full test: with size 4, head 0 and tail 3 already hold 3 items, so the
            // push is rejected.
            if (head - _Tail == 1 || _Tail - head >= _Size - 1) return false;
            _ObjectArray[_Tail] = obj;
            if (_Tail + 1 == _Size) _Tail = 0;
            else _Tail++;
            return true;
        }
        public bool Pop(ref ActionGeneric obj)
        {
            if (_Head == _Tail) return false;
            obj = _ObjectArray[_Head];
            if (_Head + 1 == _Size) _Head = 0;
            else _Head++;
            return true;
        }
        public int Count()
        {
            int delta = _Tail - _Head;
            // Wraps a negative gap: tail 1, head 3, size 4 gives 2.
            return delta < 0 ? delta + _Size : delta;
        }
    }
}
