/*
 * Match progress values 0 to 2, with Unknown taking the next value, 3.
 */
namespace Common
{
    public enum TMatchStatus
    {
        enNormalStatus = 0,		//正常状态
		enMatchingStatus = 1,	//匹配中状态
		enMatchingSpanStatus = 2, //匹配到对手后，等待状态
        Unknown
    }
}
