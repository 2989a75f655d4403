/*
 * A singleton that rents CStage objects from one shared ObjectPool and takes them back, so stages
 * are reused instead of allocated per tick.
 */
namespace T3GameClient
{
    public class CStageManager : Singleton<CStageManager>
    {
        private ObjectPool mStagePool = new ObjectPool();

        public CStageManager()
        {
            mStagePool.Initialize(typeof(CStage), null, 32, 1000);
        }

        public CStage CreateStage()
        {
            return mStagePool.RentObject() as CStage;
        }

        public void DestroyStage( CStage st )
        {
            mStagePool.GiveBackObject(st.GetHashCode());
        }
    }
}
