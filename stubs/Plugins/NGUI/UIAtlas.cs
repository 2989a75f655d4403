// Stand-in for the NGUI plug-in's UIAtlas: a named set of sprites on one material; holds its sprite list.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
    public Material spriteMaterial;
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        for (int i = 0; i < spriteList.Count; i++)
        {
            UISpriteData s = spriteList[i];
            if (s != null && s.name == name) return s;
        }
        return null;
    }
}
