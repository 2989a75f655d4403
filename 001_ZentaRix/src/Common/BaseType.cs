namespace Common
{
	/// <summary>
	/// 根类，定义游戏对象的类型。
	/// </summary>
	public class BaseType
	{
        /// <summary>
        /// All low 24 bits set, 16777215, marks an index that is not valid.
        /// </summary>
        public const uint INVALID_DATASET_INDEX = 0x00FFFFFF;	// 111111111111111111111111b


    }

}
