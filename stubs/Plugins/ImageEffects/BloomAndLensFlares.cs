// Stand-in for the image-effects package's BloomAndLensFlares: the camera's bloom effect, switched on and off by the game's quality settings; no image is processed.
using UnityEngine;

public class BloomAndLensFlares : PostEffectsBase
{
    public override bool CheckResources()
    {
        CheckSupport(false);
        if (!isSupported) ReportAutoDisable();
        return isSupported;
    }

    public void OpenEffect()
    {
        enabled = true;
    }

    public void CloseEffect()
    {
        enabled = false;
    }
}
