/// <summary>
/// An object kept in an ObjectPool. The pool calls Reset when the object is given back, so the
/// next rent starts from a clean state.
/// </summary>
public interface IPooledObjSupporter
{
    void Reset();
}
