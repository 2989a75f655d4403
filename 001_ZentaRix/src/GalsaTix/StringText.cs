/*
 * Holds a numeric string id and the text fetched for it. SetId marks the text stale when the id
 * changes, and GetString or GetDynString refill StrText through StringManagerClient and return its
 * result.
 */
namespace GalsaTix
{
    public class StringText
    {
        uint mStrId = 0;
        string mStrText = null;
        bool mNeedUpdate;
        public StringText()
        {
        }

        public uint StrId 
        {
            get { return mStrId; }
        }

        public void SetId(int strId)
        {
            // The int is cast without a check, so -1 becomes 4294967295; setting the same id again
            // leaves NeedUpdate untouched.
            uint id = (uint)strId;
            if (mStrId == id) 
                return;
            mStrId = id;
            mNeedUpdate = true;
        }
        
        public string StrText
        {
            get { return mStrText; }
            set { mStrText = value; }
        }

        public bool NeedUpdate
        {
            get { return mNeedUpdate; }
            set { mNeedUpdate = value; }
        }
        
        public bool GetDynString()
        {
            if (mStrId < 0)
            {
                return false;
            }

            bool ret = StringManagerClient.instance().getDynString(mStrId, ref mStrText);
            
            return ret;
        }

        public bool GetString()
        {
            if (mStrId < 0)
            {
                return false;
            }
            return StringManagerClient.instance().getString(mStrId, ref mStrText);
        }
    }
}
