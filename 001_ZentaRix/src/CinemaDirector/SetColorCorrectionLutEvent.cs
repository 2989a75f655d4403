using UnityEngine;

namespace CinemaDirector
{
    /// <summary>
    ///		A custom cutscene event for setting the LUT on the attached grayscale effect component
    /// </summary>
    [CutsceneItem("Camera", "Set LUT", CutsceneItemGenre.GlobalItem)]
    public class SetColorCorrectionLutEvent : CinemaActorEvent
    {
        public Texture2D tex;
        public bool Value = false;      // 效果的开启状态
        //Required Override. This is the event that is triggered and fired by a cutscene. 
        public override void Trigger(GameObject actor)
        {
            if (actor == null)
            {
                return;
            }

            var grayScaleEffect = actor.GetComponent<GrayscaleEffect>();

            if (grayScaleEffect == null)
            {
                return;
            }

            // Turning the effect off leaves the previous ramp texture in place, so re-enabling it
            // later without a texture reuses the old one.
            grayScaleEffect.enabled = Value;
            // A null texture keeps whatever ramp the effect already had.
            if (Value && tex != null)
            {
                grayScaleEffect.textureRamp = tex;
            }
        }
    }
}
