namespace Common
{
    /// <summary>
    /// What the fabao panel's battle button asks of the server for a weapon. The server receives
    /// it as its number, the op type of MSG_MagicWeaponOp: CALLOUTWAR is ZentaRix.MagicWeaponOpType
    /// enMWOp_Active (1), CALLREST is enMWOp_Deactive (2).
    /// </summary>
    public enum TCALLMAGICWEAPON_TYPE
    {
        CALLOUTWAR = 1,    //出战
        CALLREST = 2,      //休息
    }
}
