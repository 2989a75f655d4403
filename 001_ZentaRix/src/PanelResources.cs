using UnityEngine;

/// <summary>
/// Kept on a panel's prefab: the materials and sounds the panel uses. When the panel is created
/// its materials get their textures again and its sounds are fetched, through the handlers that
/// UIResourceManager sets, since the textures and clips are loaded apart from the prefab.
/// </summary>
public class PanelResources : MonoBehaviour
{
    public delegate void RefurbishMat(Material mat);
    public delegate AudioClip GetAudioClip(string name);

    public static RefurbishMat mRefurbishMatHandler;
    public static GetAudioClip mGetAudioClipHandler;

    public Material[] mMaterials;
    public string[] mAudioNames;
    public AudioClip[] mAudioClips;

    void Awake()
    {
        if (mMaterials != null && mRefurbishMatHandler != null)
        {
            for (int i = 0; i < mMaterials.Length; i++)
            {
                mRefurbishMatHandler(mMaterials[i]);
            }
        }
        if (mAudioNames != null && mGetAudioClipHandler != null)
        {
            mAudioClips = new AudioClip[mAudioNames.Length];
            for (int i = 0; i < mAudioNames.Length; i++)
            {
                mAudioClips[i] = mGetAudioClipHandler(mAudioNames[i]);
            }
        }
    }
}
