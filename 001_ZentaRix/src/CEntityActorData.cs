/*
 * Holds an entity actor's numeric ID, mesh name and material names.
 */
using UnityEngine;

public class CEntityActorData : MonoBehaviour
{
	public int m_ID = 0;
	public string m_MeshName = string.Empty;
	public string[] m_MaterialNames;
}
