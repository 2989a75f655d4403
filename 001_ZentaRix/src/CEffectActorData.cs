/*
 * Holds an effect actor's numeric ID and effect name as inspector data.
 */
using UnityEngine;

public class CEffectActorData : MonoBehaviour
{
	public int m_ID = 0;
	public string m_EffectName;
}
