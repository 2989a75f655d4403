/*
 * Holds a bit mask of character display permissions, one bit per TCharAuth value. ReceieveFlag
 * replaces it from the server and HasAuth queries it; ChangeAuth only sends a request and leaves
 * the local mask unchanged.
 */
using Common;
using ZenraLix;

namespace T3GameClient
{
	class ShowSthManager:Singleton<ShowSthManager>
	{
        uint showOrHideFlag;

        public uint ShowOrHideFlag
        {
            get { return showOrHideFlag; }
            set { showOrHideFlag = value; }
        }

        public void Init() {
            // Sets bit 0 without clearing the other bits.
            ShowOrHideFlag |= 1u;
        } 
		
        public bool HasAuth(TCharAuth type)
        {
            // E.g. a type with value 3 tests mask 8.
            uint temp = 1u << (int)type;
            bool hasAuth = (showOrHideFlag & temp) != 0;
            return hasAuth;
        }

        public void ChangeAuth(TCharAuth tCharAuth, bool active)
        {
            LorvoNor.MsgFashion.sendChangeCharAuth(tCharAuth, active);
        }

        public void ReceieveFlag(ref BitMemStream bms)
        { 
            if(null == bms)
                return;

            uint flag = 0;
            bms.Serial(ref flag);
            if(showOrHideFlag != flag)
                showOrHideFlag = flag;
        }
	}
}
