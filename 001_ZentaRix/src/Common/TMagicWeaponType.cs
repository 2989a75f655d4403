namespace Common
{
    public enum TMagicWeaponType
    {
        Attack,	// 攻击性
        Defence,// 防御性
        Element,// 元素攻击性
        Assist,// 辅助性
        /// <summary>
        /// Count is 4, one past the last type, and can size an array.
        /// </summary>
        Count,
    }
}
