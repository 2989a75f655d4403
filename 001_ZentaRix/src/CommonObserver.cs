using ZenraLix;

/// <summary>
/// 通用观察者，有变动就会激发
/// </summary>
public class CommonObserver : IPropertyObserver
{
    /// <summary>
    /// 回调类型
    /// </summary>
    public delegate void UpdateChanges();

    /// <summary>
    /// 回调
    /// </summary>
    public UpdateChanges OnUpdateChanges;


    /// <summary>
    /// 清除,来自IPropertyObserver
    /// </summary>
    public override void Clear()
    {
        OnUpdateChanges = null;
    }

    /// <summary>
    /// 更新,来自IPropertyObserver
    /// </summary>
    public override void Update(long node)
    {
        if (OnUpdateChanges != null)
        {
            OnUpdateChanges();
        }
    }
}

/// <summary>
/// 带有一个ID的观察者
/// </summary>
public class ObserverWithID : IPropertyObserver
{
    /// <summary>
    /// 回调类型
    /// </summary>
    public delegate void UpdateChangeds(int key);

    public UpdateChangeds OnUpdateChanges;
    private int mKey;

    /// <summary>
    /// The key is fixed at construction and passed back on every update, so one handler can serve
    /// several observers.
    /// </summary>
    public ObserverWithID(int key)
    {
        mKey = key;
    }

    /// <summary>
    /// 清除,来自IPropertyObserver
    /// </summary>
    public override void Clear()
    {
        OnUpdateChanges = null;
    }

    /// <summary>
    /// 更新,来自IPropertyObserver
    /// </summary>
    public override void Update(long node)
    {
        if (OnUpdateChanges != null)
        {
            OnUpdateChanges(mKey);
        }
    }
}

/// <summary>
/// 带值的观察者
/// </summary>
public class ObserverWithValue : IPropertyObserver
{
    /// <summary>
    /// 回调类型
    /// </summary>
    public delegate void UpdateChanges(long newValue, long oldValue);

    /// <summary>
    /// 回调
    /// </summary>
    public UpdateChanges OnUpdateChanges;


    /// <summary>
    /// 清除,来自IPropertyObserver
    /// </summary>
    public override void Clear()
    {
        OnUpdateChanges = null;
    }

    /// <summary>
    /// 重新设置
    /// </summary>
    public void Reset()
    {
        OnUpdateChanges = null;
    }

    /// <summary>
    /// 更新,来自IPropertyObserver
    /// </summary>
    public override void Update(long node)
    {
        long curValue = 0;
        long oldValue = 0;
        T3GameClient.Singleton<DBRoot>.GetInstance().GetAllValue64(node, out curValue, out oldValue);

        if (OnUpdateChanges != null)
        {
            OnUpdateChanges(curValue, oldValue);
        }
    }
}
