// Stand-in for the Melee Weapon Trail plug-in's MeleeWeaponTrail: the trail behind a swung weapon; Stop ends emitting. Nothing is drawn.
using UnityEngine;

public class MeleeWeaponTrail : MonoBehaviour
{
    bool mEmit = true;

    public void Stop()
    {
        mEmit = false;
    }
}
