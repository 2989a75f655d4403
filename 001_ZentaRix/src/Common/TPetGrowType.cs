namespace Common
{
	public enum TPetGrowType
	{
		/// <summary>
		/// Test, Save and Cancel take implicit values 0-2.
		/// </summary>
		e_PetGrow_Test,		//宠物属性测试，显示二次洗练的属性
		e_PetGrow_Save,		//保存宠物二次洗练的属性
		e_PetGrow_Cancel	//取消宠物二次洗练属性测试
	};
}
