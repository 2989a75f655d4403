/*
 * Ordering values for UI layers. The main window is 0, the levels step by 5 up to 75, and negative
 * values sit below ordinary UI.
 */
namespace Common
{
    public enum UILayerLevel
    {
        // -2~-1 bellow to general UI;
        MinsLevel = -2,
        MinLevel = 0,   // main window
        Level_0_5 = 5,
        Level_1 = 10,
        Level_2 = 15,
        Level_3 = 20,
        Level_4 = 25,
        Level_5 = 30,
        Level_6 = 35,
        Level_7 = 40,
        Level_8 = 45,
        Level_9 = 50,
        Level_10 = 55,
        Level_11 = 60,
        MaxLevel = 65,  // loading , logo
        MaxLevel_1 = 70,
        MaxLevel_2 = 75,
        /// <summary>
        /// LAYER_10 is an alias of Level_10, so both equal 55.
        /// </summary>
        LAYER_10 = Level_10,
        // 100~110 for msgbox;
    }
}
