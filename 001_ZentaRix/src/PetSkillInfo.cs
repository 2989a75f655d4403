/*
 * Ten integer counters read from a stream by Serial: five skill counts, then five gift counts,
 * each in the white, green, blue, purple, orange order shown. ConfigInfo reads one instance right
 * after its renew entries.
 */
using ZenraLix;
using Common;
using T3GameClient;

public class PetSkillInfo
{
    public int mWhilteSkillNB;
    public int mGreenSkillNB;
    public int mBlueSkillNB;
    public int mPurpleSkillNB;
    public int mOrangeSKillNB;

    public int mWhiteGiftNB;
    public int mGreenGiftNB;
    public int mBlueGiftNB;
    public int mPurpleGiftNB;
    public int mOrangeGiftNB;

    public PetSkillInfo()
    {

    }

    public void Serial(ref BitMemStream bms)
    {
        bms.Serial(ref mWhilteSkillNB);
        bms.Serial(ref mGreenSkillNB);
        bms.Serial(ref mBlueSkillNB); 
        bms.Serial(ref mPurpleSkillNB);
        bms.Serial(ref mOrangeSKillNB);

        bms.Serial(ref mWhiteGiftNB);
        bms.Serial(ref mGreenGiftNB);
        bms.Serial(ref mBlueGiftNB);
        bms.Serial(ref mPurpleGiftNB);
        bms.Serial(ref mOrangeGiftNB);
    }
}
