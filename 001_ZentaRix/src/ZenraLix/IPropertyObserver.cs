/*
 * Base class whose do-nothing Clear and Update hooks DBRoot calls on observers.
 */
namespace ZenraLix {
    public class IPropertyObserver {
        public virtual void Clear() {}
        public virtual void Update(long node) {}
    }
}
