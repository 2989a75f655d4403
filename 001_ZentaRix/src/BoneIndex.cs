using UnityEngine;

/// <summary>
/// Carried by a character mesh prefab: the names of the bones its skinned mesh is bound to, in
/// order, as one semicolon-separated string ("Bip01;Bip01 Pelvis;...").
/// </summary>
public class BoneIndex : MonoBehaviour
{
    public string mBoneIndex = string.Empty;
}
