/*
 * Holds the level, name, name colour, HP, MP and entity ID shown for a battle pet.
 */
using UnityEngine;
 
 
 
public class CBattlePetUIData
{
	public int m_PetLevel;
	public string m_PetName;
	public Color m_PetNameColor;
	public int m_nCurHp;
	public int m_nMaxHp;

	public int m_nCurMp;

	public int m_nMaxMp;

	public ulong m_EntityID;
}
