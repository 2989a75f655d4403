/*
 * Fixed shortcut slot indexes 6, 7 and 8 for HP, MP and combined potions.
 */
namespace Common
{
    public enum TPotionShorCutSlot
    {
        ShortCutHpSlot = 6,// HP捷径槽
        ShortCutMpSlot = 7,// MP物品槽
        ShortCutHpMpSlot = 8,// HPMP捷径槽
    }
}
