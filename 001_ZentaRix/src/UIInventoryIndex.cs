using UnityEngine;

/// <summary>
/// 库存格子索引信息
/// </summary>
public struct UIInventoryIndex
{
	/// <summary>
	/// 容器类型
	/// </summary>
	public INVENTORY.TInventory gridtype;
	/// <summary>
	/// 格子索引
	/// </summary>
	public int index;
	/// <summary>
	/// 对象构造函数
	/// </summary>
	public UIInventoryIndex(INVENTORY.TInventory type, int idx)
	{
		this.gridtype = type;
		this.index = idx;
	}

	/// <summary>
	/// 默认值
	/// </summary>
	public static UIInventoryIndex DefaultValue = new UIInventoryIndex(INVENTORY.TInventory.MaxPetAnimal, ZenraLix.DBNodeCount.INVENTORY_BAG_INDEX__COUNT);

	/// <summary>
	/// 清除数据
	/// </summary>
	public void Clear()
	{
		// Clear sets the index to 0, not to the count used by DefaultValue, so a cleared value
		// does not equal DefaultValue.
		this.gridtype = INVENTORY.TInventory.MaxPetAnimal;
		this.index = 0;
	}
}
