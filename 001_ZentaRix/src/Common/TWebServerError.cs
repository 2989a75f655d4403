/*
 * Web server error codes: 0 is undefined, 1 means the IP was rejected.
 */
namespace Common
{
    public enum TWebServerError
    {
		Unknow = 0,		//未定义
		INVALID_IP = 1,	//ip非法	
    }
}
