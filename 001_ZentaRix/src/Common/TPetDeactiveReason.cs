/*
 * Why an active pet stops fighting: the default, or its life ran out.
 */
namespace Common
{
	public enum TPetDeactiveReason
	{
		enPetDeactiveReason_None,		//上阵宠物取消出战宠物，默认
		enPetDeactiveReason_LifeOver,	//上阵宠物生命到期，取消出战宠物
	};
}
