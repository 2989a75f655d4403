/*
 * Role state at login: 0 is normal, 1 is a pending deletion.
 */
namespace Common
{
    public enum TLoginState
    {
        TLoginState_Normal,		//正常状态
		TLoginState_Deleting,     //角色已经被删除，但还没超过删除时间限制
    }
}
