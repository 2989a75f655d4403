/*
 * Tracks one character part: its mesh name, the bone names stored on that mesh, and a private copy
 * of its material, all looked up through the CharacterSpawnManager caches. LoadMeshAsset has to
 * run first, because Instantiate and GetSkinnedMeshRenderer fetch the mesh again by the stored
 * name. AddMaterial and ResetMat give back the old material's cache count, keyed by its texture
 * name, before they destroy the copy.
 */
using System;
using UnityEngine;

public class CharacterElement
{

    string[] mBoneIndex = null;
    string mTemString;
    string mMeshName;
    public Material materialRequest = null;
    public CharacterElement()
    {
        Init();
    }
    public void Init()
    {
        
    }
    /// <summary>
    /// Clears the mesh name and releases the material. A later Instantiate then finds no mesh and
    /// returns null.
    /// </summary>
    public void Reset()
    {
        ResetMesh();
        ResetMat();
    }
    public void ResetMesh()
    {
        mMeshName = string.Empty;
    }

    public void ResetMat()
    {
        if (materialRequest != null && materialRequest.mainTexture != null)
        {
            T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().CancleObjMaterial(materialRequest.mainTexture.name);
            GameObject.Destroy(materialRequest);
            materialRequest = null;
        }
    }

    /// <summary>
    /// GetObjMesh lowercases the name and adds one to the cached mesh's count on every successful
    /// lookup. A BoneIndex string such as "Hip;Spine" becomes the array ["Hip", "Spine"]. If the
    /// mesh or its BoneIndex is missing, the earlier bone array stays in place.
    /// </summary>
    public void LoadMeshAsset(string meshName)//filename
    {

        mMeshName = meshName;
        GameObject go = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMesh(meshName) as GameObject;
        if (go == null)
        {
            return;
        }
        BoneIndex bi = go.GetComponent<BoneIndex>();
        if (bi == null)
        {
            Debug.LogError(go.name + "dont have boneindex!!!!");
            return;
        }
        mBoneIndex = bi.mBoneIndex.Split(';');
    }
    /// <summary>
    /// Replaces any earlier copy. It releases that copy's count under its texture name, destroys
    /// it, and then clones the argument, so this element owns its Material and the shared one is
    /// never changed.
    /// </summary>
    public Material AddMaterial(Material material)
    {
        if (material == null)
        {
            return null;
        }
        if (materialRequest != null)
        {
            if (materialRequest.mainTexture != null)
            {
                T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().CancleObjMaterial(materialRequest.mainTexture.name);
            }
            GameObject.Destroy(materialRequest);
            materialRequest = null;
        }
        materialRequest = GameObject.Instantiate(material) as Material;
        return materialRequest;
    }
    public string[] GetBoneNames(int index)
    {
        return mBoneIndex;
    }
    public string[] GetBoneNames()
    {
        return mBoneIndex;
    }
    /// <summary>
    /// Each call clones the cached mesh template and gives the clone this element's material copy.
    /// The cache lookup also raises the mesh's count.
    /// </summary>
    public GameObject Instantiate(int index)
    {
        GameObject go = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMesh(mMeshName) as GameObject;
        if (go == null)
        {
            return null;
        }
        GameObject gobj = GameObject.Instantiate(go) as GameObject;
        if (gobj != null && gobj.renderer != null)
        {
            gobj.renderer.material = materialRequest;
        }
        return gobj;
    }
    public SkinnedMeshRenderer GetSkinnedMeshRenderer(int index)
    {
        GameObject go = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMesh(mMeshName) as GameObject;
        if (go == null || go.renderer == null)
        {
            return null;
        }
        // The cast throws InvalidCastException if the template's renderer is not a
        // SkinnedMeshRenderer.
        return (SkinnedMeshRenderer)go.renderer;
    }
    public SkinnedMeshRenderer GetSkinnedMeshRenderer()
    {
        GameObject go = T3GameClient.Singleton<T3GameClient.CharacterSpawnManager>.GetInstance().GetObjMesh(mMeshName) as GameObject;
        if (go == null || go.renderer == null)
        {
            return null;
        }
        return (SkinnedMeshRenderer)go.renderer;
    }
    public Material GetMaterial()
    {
        return materialRequest;
    }
}
