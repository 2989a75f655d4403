/*
 * Shop kinds in two ranges. The regular shops run 0 to 8, and ShopEnd equals NewShop, so that
 * bound is inclusive. The mystery shops run from 10 to MysteryEnd, 60, with gaps between them.
 * Unknown is 128.
 */
namespace Common
{
    public enum TSHOPTYPE 
    {
	ShopBegin = 0,
			BlueDiamond = 0,
			RedDiamond = 1,
			Vip = 2,
			TimeLimited = 3,
			Hornor = 4,
			Immortal = 5,
			NPC = 6,
			Hide = 7,

            NewShop = 8,
		ShopEnd = 8,

		MysteryStart = 10,
		MysteryBangYuan = 10,
		MysteryRongYu = 11,
		MysteryGongXun = 12,
		MysteryGongXi = 13,
		MysteryShengWang = 14,
        MysteryYaoPin = 18,
		MysteryEnd = 60,
		Unknown = 128,
    }
}
