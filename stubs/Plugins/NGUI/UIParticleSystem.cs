// Stand-in for the NGUI particle add-on's UIParticleSystem: a widget (size, depth) that shows a particle system inside the UI; nothing is drawn.
using UnityEngine;

public class UIParticleSystem : UIWidget
{
}
