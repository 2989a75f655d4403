/*
 * Pairs a state id with its animation settings; AnimationName stays null when the record has no
 * animation.
 */
using ZenraLix;
namespace BellaZo
{
    public class CStateKeySheet
    {
        public Common.TAnimStateStateId Key;
        public CAnimationNameSheet AnimationName;

        public void Build(DfnStateKey sheet)
        {
            if (sheet == null)
            {
                return;
            }
            this.Key = (Common.TAnimStateStateId)sheet.Key;
            if (sheet.Animation != null)
            {
                this.AnimationName = new CAnimationNameSheet();
                this.AnimationName.Build(sheet.Animation);
            }
        }
    }
}
