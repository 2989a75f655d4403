/*
 * ScoresDBObserver forwards every property update to a single parameterless callback and ignores
 * which node changed; Clear and Reset both just drop the callback. ScoresInfo is a plain holder of
 * score limits and the current value.
 */
using Common;
using ZenraLix;

namespace T3GameClient
{
    public class ScoresDBObserver : IPropertyObserver
    {
        public UpdateChanges OnUpdateChanges;

        public ScoresDBObserver()
            : base() {
            OnUpdateChanges = null;
        }

        public override void Clear() {
           OnUpdateChanges = null;
        }

        public void Reset() {
            OnUpdateChanges = null;
        }

        public override void Update(long node)   
        {
            // Updates that arrive with no callback set are ignored.
            if (OnUpdateChanges != null)
            {
                OnUpdateChanges();
            }
        }

        public delegate void UpdateChanges();

    }

    public class ScoresInfo
    {
        public ScoresType type;
        public int Max;
        public int Base;
        public int OriginMax;
        public int Current;


        public void Reset()
        {
            type = ScoresType.NB_SocresType;
            Max = 0;
            Base = 0;
            OriginMax = 0;
            Current = 0;
        }
    }
}
