namespace Common
{
    public enum TMagicWeaponState
    {
        /// <summary>
        /// CanSwallow is implicitly 0 and is the value of an unset state.
        /// </summary>
        CanSwallow,    //可吞噬
        CannotAdvance, //不能化形
        CanAdvance,	   //可化形
        TMWS_Invalid,  //无效状态
    }
}
