namespace Common
{
    public enum TMoveToWorkType
    {
        Attack, //攻击
        PickMaterial, //采集
        Talk, //交谈
        PickItem, //拾取
        Teleport, //传送
        PickMaterialTemp,
        AutoAttack,
        AutoPickMaterial,
        AutoLook,
        UseItem, //开始使用物品
        DownMountAndAttack, //下马攻击
        /// <summary>
        /// Undefine is the last implicit value, 11; adding kinds above it shifts it.
        /// </summary>
        Undefine,
    }
}
