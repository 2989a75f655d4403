/*
 * Two plain integer enums with no serialization attributes: inventory kinds in INVENTORY, and in
 * HITTYPE hit outcomes numbered 0 to 5.
 */
namespace INVENTORY
{

    public enum TClientInv
    {

        enEquipment = 1,
        enBag = 2,
        enEnchant = 5,
        enVitalize = 6,
        enEvaluate = 7,
        enDesigner = 8,
        enMaterial = 9,
        enDisintergate = 10,
        enConsign = 11,
        /// <summary>
        /// Takes the value 12, one past enConsign; the values 3 and 4 are unused.
        /// </summary>
        enInvClientNone
    };
}

namespace HITTYPE
{

    public enum THitType
    {
        Failed,                             //命中失败
        Hit,                                //命中成功
        HitResidual,                        //命中磨损
        CriticalHit,                        //暴击
        CriticalHitResidual,                //暴击磨损
        Undefined,                          //未定义
    }
}
