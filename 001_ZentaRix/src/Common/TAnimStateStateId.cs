namespace Common
{
    /// <summary>
    /// Animation state of an entity. Sheets store these as numbers (CAnimationNameSheet,
    /// CStateKeySheet, AnimationFxSetSheet, the battle config); UnknownState marks "none" and
    /// StaticStateCount ends the fixed states.
    /// </summary>
    public enum TAnimStateStateId
    {
        UnknownState = -1,
        Stand = 0,
        Stand1,
        Idle,
        Walk,
        Run,
        WithWeaponRun,
        Chongfeng,
        GetHit,
        Death,
        Borm,
        down,
        gethitfly01,
        gethitfly02,
        gethitfly03,
        FlyStand,
        FlyRun,
        FlyUp,
        FlyDown,
        xrjump,
        Attack1,
        Attack2,
        Attack3,
        Attack4,
        Attack5,
        Attack6,
        Attack7,
        Attack8,
        Attack9,
        Attack10,
        Attack11,
        Attack12,
        StaticStateCount,
    }
}
