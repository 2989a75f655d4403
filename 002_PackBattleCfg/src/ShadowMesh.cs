/*
 * Merges every ProjectorShadow quad registered for one ShadowType into a single dynamic mesh,
 * rebuilt in LateUpdate. Shadows register during the frame, and the first registration after a
 * rebuild empties the list, so only shadows that registered since the last LateUpdate are drawn.
 * Each shadow adds four vertices, carrying its UV rectangle and surface normal, and two triangles.
 * Two meshes alternate between rebuilds, and the index, vertex, UV and normal buffers are
 * reallocated only when the shadow count changes.
 */
using System.Collections.Generic;
using UnityEngine;

// This class contains geometry information for a particular material.  I use this class
// to combine all the geometry for a particular material (layer) into a single mesh.  The
// advantage of this is that we can reduce the number of draw calls.  The idea for this came
// from the AGORA engine, and illustrates a great use of Unity's meshes that can be used
// in further applications as well
public class ShadowMesh : MonoBehaviour
{

    public Material mShadowMaterial;

    /// <summary>
    /// Shadows registered since the last rebuild. Entries may be destroyed objects, which
    /// CreateGeometry filters out.
    /// </summary>
    List<ProjectorShadow> mShadows;
    Mesh mMesh;

    // To avoid gc, we ping pong between two meshes

    Mesh mMesh1;
    Mesh mMesh2;
    MeshFilter mFilter;
    Renderer mRender;

    /// <summary>
    /// Flipped on each GetMesh call: true selects mMesh2 and false selects mMesh1.
    /// </summary>
    private bool mPingPong = true;

    // Cached stuff
    Vector3[] mVerts;
    int[] mIndices;
    Vector2[] mUVs;
    Vector3[] mNormals;

    /// <summary>
    /// Set after each rebuild. The next RegisterGeometry uses it to start a fresh list for the
    /// coming frame.
    /// </summary>
    bool mIsClear;

    public void Awake()
    {
        mShadows = new List<ProjectorShadow>();
        mIsClear = true;
    }

    /// <summary>
    /// 注册网格
    /// </summary>
    /// <param name="shadow"></param>
    public void RegisterGeometry(ProjectorShadow shadow)
    {

        if (mShadows != null)
        {
            if (mIsClear)
            {
                // clear数据
                mShadows.Clear();
                mIsClear = false;
            }
            mShadows.Add(shadow);
        }
        else
        {
            Debug.LogError("if (mShadows != null)");
        }
    }

    public void Clear()
    {
        // Empties the list at once without touching mIsClear. The mesh itself is emptied at the
        // next LateUpdate if nothing registers before then.
        mShadows.Clear();
    }

    public void RemoveShadow(ProjectorShadow shadow)
    {
        if (mShadows != null)
        {
            mShadows.Remove(shadow);
        }
    }

    void LateUpdate()
    {
         CreateGeometry();
    }

    /// <summary>
    /// Destroyed Unity objects compare equal to null, so this drops shadows destroyed after they
    /// registered. It builds a new list rather than removing entries in place.
    /// </summary>
    void RemoveDestroyedShadows()
    {
        List<ProjectorShadow> newShadows = new List<ProjectorShadow>();

        for (int i = 0; i < mShadows.Count; i++)
        {
            if (mShadows[i] != null)
            {
                newShadows.Add(mShadows[i]);
            }
        }
        mShadows = newShadows;
    }

    void CreateGeometry()
    {
        if (mShadows == null || mShadowMaterial == null)
        {
            Debug.LogError("if (mShadows == null)");
            return;
        }
        
        if (mShadows.Count < 1)
        {
            // With nothing registered, the last mesh is emptied so old shadows stop rendering.
            if (mMesh != null && mMesh.vertexCount > 0)
            {
                mMesh.Clear();
            }          
            return;
        }
        
        for (int i = 0; i < mShadows.Count; i++)
        {
            if (mShadows[i] == null)
            {
                RemoveDestroyedShadows();
                break;
            }
        }

        int vertexCount = mShadows.Count * 4;
        // After destroyed entries are removed the count can be zero, and this check skips that
        // case.
        if (vertexCount > 0 && vertexCount % 4 == 0)
        {
            // 怎么创建都是有问题的，这里我们加个自己的企图想做修复，好露？
            if(mFilter == null)
            {
                mFilter = GetComponent<MeshFilter>();
            }
            if (mFilter == null)
            {
                mFilter = gameObject.AddComponent<MeshFilter>();
            }
            if (mRender == null)
            {
                mRender = gameObject.GetComponent<MeshRenderer>();
            }
            if (mRender == null)
            {
                mRender = gameObject.AddComponent<MeshRenderer>();
                // The material is assigned only when this code adds the renderer; a renderer that
                // already exists keeps its own.
                mRender.sharedMaterial = mShadowMaterial;
            }
            // The number of shadows we have to render has changed, so we need to
            // create a mesh to match the required vertices, no realloc
            if (vertexCount < 65000)
            {
                // Each shadow gets six indices. For example, 3 shadows give 12 vertices; 12 >> 1 =
                // 6, and 6 times 3 = 18 indices. The vertex, UV and normal buffers are sized to
                // this index count as well.
                int currShadows = vertexCount >> 1; // div 2
                int indexCount = currShadows * 3;
                // Buffers and triangles are rebuilt only when the shadow count changes.
                bool regenerateIndices = ((mIndices == null) || (mIndices.Length != indexCount));

                int destIndex = 0;

                if (regenerateIndices)
                {
                    mIndices = new int[indexCount];
                    mVerts = new Vector3[indexCount];
                    mUVs = new Vector2[indexCount];
                    mNormals = new Vector3[indexCount];

                    int index = 0;
                    // Each quad becomes triangles 0-1-2 and 2-3-0, matching the corner order in
                    // ProjectorShadow.
                    for (int i = 0; i < vertexCount; i += 4)
                    {
                        mIndices[index++] = i + 0;
                        mIndices[index++] = i + 1;
                        mIndices[index++] = i + 2;

                        mIndices[index++] = i + 2;
                        mIndices[index++] = i + 3;
                        mIndices[index++] = i + 0;
                    }
                }

                for (int i = 0; i < mShadows.Count; i++)
                {
                    ProjectorShadow projector = mShadows[i];
                    // 四个顶点
                    mVerts[destIndex] = projector.QuadPoint[0];
                    mVerts[destIndex + 1] = projector.QuadPoint[1];
                    mVerts[destIndex + 2] = projector.QuadPoint[2];
                    mVerts[destIndex + 3] = projector.QuadPoint[3];
                    // 四个uv
                    mUVs[destIndex].x = projector.mUVs.xMin;
                    mUVs[destIndex].y = projector.mUVs.yMin;
                    mUVs[destIndex + 1].x = projector.mUVs.xMax;
                    mUVs[destIndex + 1].y = projector.mUVs.yMin;
                    mUVs[destIndex + 2].x = projector.mUVs.xMax;
                    mUVs[destIndex + 2].y = projector.mUVs.yMax;
                    mUVs[destIndex + 3].x = projector.mUVs.xMin;
                    mUVs[destIndex + 3].y = projector.mUVs.yMax;
                    // 四个法线
                    mNormals[destIndex] = projector.Normal;
                    mNormals[destIndex + 1] = projector.Normal;
                    mNormals[destIndex + 2] = projector.Normal;
                    mNormals[destIndex + 3] = projector.Normal;

                    destIndex += 4;
                }

                // Passing the buffer length lets GetMesh clear a mesh whose vertex count no longer
                // matches. That also forces the triangles to be assigned again.
                mMesh = GetMesh(ref regenerateIndices, mVerts.Length);

                mMesh.name = "shadow";

                mMesh.vertices = mVerts;
                mMesh.uv = mUVs;
                mMesh.normals = mNormals;

                if (regenerateIndices)
                {
                    mMesh.triangles = mIndices;
                }

                mMesh.RecalculateBounds();

                mFilter.mesh = mMesh;
                // Marks the list to be reset at the next registration.
                mIsClear = true;
            }
        }
    }

    bool CheckShadowChange()
    {
        return true;
    }

    /// <summary>
    /// 获取网格
    /// </summary>
    /// <param name="rebuildIndices"></param>
    /// <param name="vertexCount"></param>
    /// <returns></returns>
    Mesh GetMesh(ref bool rebuildIndices, int vertexCount)
    {
        // Alternating means the mesh written now is not the one assigned at the previous rebuild.
        // A newly created or cleared mesh has no triangles, so rebuildIndices is set and the
        // caller assigns them again.
        mPingPong = !mPingPong;

        if (mPingPong)
        {
            if (mMesh2 == null)
            {
                mMesh2 = new Mesh();
                mMesh2.hideFlags = HideFlags.DontSave;
                mMesh2.MarkDynamic();
                rebuildIndices = true;
            }
            else if (rebuildIndices || mMesh2.vertexCount != vertexCount)
            {
                rebuildIndices = true;
                mMesh2.Clear();
            }
            return mMesh2;
        }
        else
        {
            if (mMesh1 == null)
            {
                mMesh1 = new Mesh();
                mMesh1.hideFlags = HideFlags.DontSave;
                mMesh1.MarkDynamic();
                rebuildIndices = true;
            }
            else if (rebuildIndices || mMesh1.vertexCount != vertexCount)
            {
                rebuildIndices = true;
                mMesh1.Clear();
            }
            return mMesh1;
        }
    }
   
}
