/*
 * Two internal enums: a pet-book property's kind, and a group's activation state.
 */
namespace Common
{
	internal enum TPetBookPropertyType
	{
		TProperty_Slot,
		TProperty_Group,
		TProperty_Unknown,
	};

	internal enum TPetBookGroupState
	{
		TPBGroup_HasActivate,
		TPBGroup_CanActivate,
		TPBGroup_NotActovate,
		TPBGroup_Unknown,
	};
}
