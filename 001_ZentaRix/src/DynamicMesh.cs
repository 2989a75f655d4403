/*
 * Builds flat ground markers on the XZ plane from a parameter object and removes them after a set
 * lifetime. DynamicMesh.CreateCustomMeshByParam first calls Init to attach a MeshFilter and
 * MeshRenderer. It then picks a parameter subclass from the config's mesh type, fills the shared
 * fields and the end time, and hands the mesh and renderer to the parameter's virtual
 * GenerateMesh. The overrides write vertices, triangles and the renderer's material, add UVs for
 * the rectangle and sector shapes when the material has a main texture, and then set shader
 * properties. Update destroys the whole GameObject once real time reaches the end time.
 */
using UnityEngine;
/// <summary>
/// Shared input for every shape; the base GenerateMesh does nothing, so only subclasses write
/// geometry, and DynamicMesh fills these four fields before calling it.
/// </summary>
public class CCustomMeshParam
{
    public BattleModule.EmCustomMeshType m_CustomMeshType;
    public Material m_Material;
    /// <summary>
    /// Added to every generated vertex, so it shifts the whole shape relative to the GameObject's
    /// local origin without changing its size.
    /// </summary>
    public Vector3 m_OriginOffset = Vector3.zero;
    public Color m_Color = Color.white;

    public virtual void GenerateMesh(Mesh mesh, MeshRenderer meshRenderer)
    {
        
    }
}
/// <summary>
/// Draws one quad that serves either as a textured rectangle or, for the Circle type, as a square
/// two radii wide with the circle settings passed to the shader as properties.
/// </summary>
public class CNormalCustomMeshParam : CCustomMeshParam
{
    /// <summary>
    /// Used for _Width when m_fRoundWidth is zero or negative; for example, a config value of 0
    /// yields 0.3.
    /// </summary>
    private const float C_DEFAULT_ROUND_WIDTH = 0.3f;
    public float m_fWidth;
    public float m_fHeight;
    public float m_fRadius;
    public float m_fRoundWidth;

    public override void GenerateMesh(Mesh mesh, MeshRenderer meshRenderer)
    {
        // A missing mesh, renderer or material aborts before the mesh is touched, so the mesh
        // keeps whatever geometry it had.
        if (mesh == null || meshRenderer == null || m_Material == null)
        {
            return;
        }

        int newVertexCount = 4;
        float halfWidth = 0f;
        float halfHeight = 0f;
        // Half sizes depend on the type: width/2 and height/2 for both rectangle types, the radius
        // itself for Circle, and 0 for any other type, which collapses the quad to a point.
        GetHalfSize(out halfWidth, out halfHeight);
        Vector3[] vertices = new Vector3[newVertexCount];
        // Corners run top-left, top-right, bottom-right, bottom-left with +Z as top; indices 0,1,2
        // and 2,3,0 are clockwise seen from +Y, which Unity treats as the front face. For example,
        // width 4 and height 2 put the corners at (±2, 0, ±1).
        vertices[0] = m_OriginOffset + new Vector3(-halfWidth, 0, halfHeight);
        vertices[1] = m_OriginOffset + new Vector3(halfWidth, 0, halfHeight);
        vertices[2] = m_OriginOffset + new Vector3(halfWidth, 0, -halfHeight);
        vertices[3] = m_OriginOffset + new Vector3(-halfWidth, 0, -halfHeight);

        int[] triangles = new int[6] { 0, 1, 2, 2, 3, 0 };
        mesh.vertices = vertices;
        mesh.triangles = triangles;
        meshRenderer.material = m_Material;

        // Circle sets only shader properties and writes no UVs; the color's alpha is also passed
        // on its own as _BaseAlpha.
        if (m_CustomMeshType == BattleModule.EmCustomMeshType.Circle)
        {
            m_Material.SetColor("_Color", m_Color);
            m_Material.SetFloat("_Radius", m_fRadius);
            m_Material.SetFloat("_BaseAlpha", m_Color.a);
            m_Material.SetFloat("_Width", m_fRoundWidth <= 0 ? C_DEFAULT_ROUND_WIDTH : m_fRoundWidth);
        }
        else
        {
            if (m_Material.mainTexture != null)
            {
                // UV (0,0) sits on the top-left (+Z, -X) corner and (1,1) on the bottom-right, so
                // V grows toward -Z, the same layout the 9-patch mesh uses.
                Vector2[] uvs = new Vector2[newVertexCount];
                uvs[0].Set(0f, 0f);
                uvs[1].Set(1f, 0f);
                uvs[2].Set(1f, 1f);
                uvs[3].Set(0f, 1f);
                mesh.uv = uvs;
            }

            m_Material.SetColor("_TintColor", m_Color);
        }
    }

    protected void GetHalfSize(out float halfW, out float halfH)
    {
        halfW = 0f;
        halfH = 0f;
        switch (m_CustomMeshType)
        {
            case BattleModule.EmCustomMeshType.Rectangle9Patch:
            case BattleModule.EmCustomMeshType.Rectangle:
                halfW = m_fWidth * 0.5f;
                halfH = m_fHeight * 0.5f;
                break;
            case BattleModule.EmCustomMeshType.Circle:
                halfW = m_fRadius;
                halfH = m_fRadius;
                break;
        }
    }
}

/// <summary>
/// Splits the rectangle into a 3×3 grid so the border strips keep a fixed world size (m_fWOffset,
/// m_fHOffset) and a fixed share of the texture (m_fUOffset, m_fVOffset), while only the middle
/// stretches.
/// </summary>
public class C9PatchCustomRectangleMeshParam : CNormalCustomMeshParam
{
    public float m_fWOffset;
    public float m_fHOffset;
    public float m_fUOffset;
    public float m_fVOffset;

    public override void GenerateMesh(Mesh mesh, MeshRenderer meshRenderer)
    {
        // CheckValid fails when any offset is 0 or two opposite borders would meet or overlap, for
        // example width 1 with m_fWOffset 0.5 (1 <= 1); the base class then draws a single quad
        // over the full width and height.
        if (!CheckValid())
        {
            base.GenerateMesh(mesh, meshRenderer);
            return;
        }
        
        if (mesh == null || meshRenderer == null || m_Material == null)
        {
            return;
        }

        int newVertexCount = 16;
        float halfWidth = m_fWidth * 0.5f;
        float halfHeight = m_fHeight * 0.5f;
        // Inner cut lines sit one border width in from each edge; width 4, height 2 and offsets
        // 0.5 give half sizes 2 and 1 and cut half sizes 1.5 and 0.5, so the border is 0.5 units
        // on every side.
        float cutHalfWidth = halfWidth - m_fWOffset;
        float cutHalfHeight = halfHeight - m_fHOffset;
        Vector3[] vertices = new Vector3[newVertexCount];
        // Indices 0 to 11 run clockwise around the outline from the top-left corner, with corners
        // at 0, 3, 6 and 9, each followed by the two cut points on the next edge. Indices 12 to 15
        // are the inner corners: top-left, top-right, bottom-right, bottom-left.
        vertices[0] = m_OriginOffset + new Vector3(-halfWidth, 0, halfHeight);
        vertices[3] = m_OriginOffset + new Vector3(halfWidth, 0, halfHeight);
        vertices[6] = m_OriginOffset + new Vector3(halfWidth, 0, -halfHeight);
        vertices[9] = m_OriginOffset + new Vector3(-halfWidth, 0, -halfHeight);

        vertices[1] = m_OriginOffset + new Vector3(-cutHalfWidth, 0, halfHeight);
        vertices[2] = m_OriginOffset + new Vector3(cutHalfWidth, 0, halfHeight);

        vertices[4] = m_OriginOffset + new Vector3(halfWidth, 0, cutHalfHeight);
        vertices[5] = m_OriginOffset + new Vector3(halfWidth, 0, -cutHalfHeight);

        vertices[7] = m_OriginOffset + new Vector3(cutHalfWidth, 0, -halfHeight);
        vertices[8] = m_OriginOffset + new Vector3(-cutHalfWidth, 0, -halfHeight);

        vertices[10] = m_OriginOffset + new Vector3(-halfWidth, 0, -cutHalfHeight);
        vertices[11] = m_OriginOffset + new Vector3(-halfWidth, 0, cutHalfHeight);
        vertices[12] = m_OriginOffset + new Vector3(-cutHalfWidth, 0, cutHalfHeight);
        vertices[13] = m_OriginOffset + new Vector3(cutHalfWidth, 0, cutHalfHeight);
        vertices[14] = m_OriginOffset + new Vector3(cutHalfWidth, 0, -cutHalfHeight);
        vertices[15] = m_OriginOffset + new Vector3(-cutHalfWidth, 0, -cutHalfHeight);

        // Nine cells with two triangles each (9 × 6 = 54 indices), listed row by row from the top,
        // each wound clockwise like the plain quad.
        int[] triangles = new int[54] {
            0, 1, 12, 12, 11, 0,
            1, 2, 13, 13, 12, 1,
            2, 3, 4, 4, 13, 2,
            11, 12, 15, 15, 10, 11,
            12, 13, 14, 14, 15, 12,
            13, 4, 5, 5, 14, 13,
            10, 15, 8, 8, 9, 10,
            15, 14, 7, 7, 8, 15, 
            14, 5, 6, 6, 7, 14 };
        mesh.vertices = vertices;
        mesh.triangles = triangles;
        meshRenderer.material = m_Material;

        if (m_Material.mainTexture != null)
        {
            // UVs follow the vertex layout: outline points get 0 or 1 on their edge and the offset
            // fraction at cut points, and inner corners get both offsets. For example, m_fUOffset
            // 0.25 maps the left border column to U 0 to 0.25 and the middle column to 0.25 to
            // 0.75.
            Vector2[] uvs = new Vector2[newVertexCount];
            uvs[1].Set(m_fUOffset, 0f);
            uvs[2].Set(1 - m_fUOffset, 0f);

            uvs[3].Set(1f, 0f);
            uvs[4].Set(1f, m_fVOffset);
            
            uvs[5].Set(1f, 1f - m_fVOffset);
            uvs[6].Set(1f, 1f);

            uvs[7].Set(1 - m_fUOffset, 1f);
            uvs[8].Set(m_fUOffset, 1f);

            uvs[9].Set(0f, 1f);
            uvs[10].Set(0f, 1 - m_fVOffset);

            uvs[11].Set(0f, m_fVOffset);
            uvs[0].Set(0f, 0f);

            uvs[12].Set(m_fUOffset, m_fVOffset);
            uvs[13].Set(1 - m_fUOffset, m_fVOffset);
            uvs[14].Set(1 - m_fUOffset, 1 - m_fVOffset);
            uvs[15].Set(m_fUOffset, 1 - m_fVOffset);

            mesh.uv = uvs;
        }

        m_Material.SetColor("_TintColor", m_Color);
    }

    private bool CheckValid()
    {
        // Exact comparison with 0: only an offset of exactly zero counts as unset, and negative
        // offsets pass this check.
        if (m_fWOffset == 0 || m_fHOffset == 0 || m_fUOffset == 0 || m_fVOffset == 0)
        {
            return false;
        }

        if (m_fWidth <= 2 * m_fWOffset || m_fHeight <= 2 * m_fHOffset)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Approximates a sector of m_fAngle degrees with five vertices: a wedge from the origin out to the
/// two edge directions, plus a rectangle from that chord out to z = m_fRadius. No vertices are
/// placed along an arc.
/// </summary>
public class CSectorCustomMeshParam : CCustomMeshParam
{
    public float m_fAngle;
    public float m_fRadius;

    public override void GenerateMesh(Mesh mesh, MeshRenderer meshRenderer)
    {
        if (mesh == null || meshRenderer == null || m_Material == null)
        {
            return;
        }

        int newVertexCount = 5;
        // Half the angle is used because the shape is symmetric about +Z. For example, m_fAngle 90
        // and m_fRadius 2 give sin = cos ≈ 0.707, so vertex 1 is (1.414, 0, 1.414) and vertex 2 is
        // (1.414, 0, 2).
        float rad = Mathf.Deg2Rad * m_fAngle * 0.5f;
        float originSin = Mathf.Sin(rad);
        float originCos = Mathf.Cos(rad);
        Vector3[] vertices = new Vector3[newVertexCount];
        float v3Width = (float)(originSin * m_fRadius);
        float v3Length = (float)(originCos * m_fRadius);
        vertices[0] = m_OriginOffset;
        vertices[1] = m_OriginOffset + new Vector3(v3Width, 0, v3Length);
        vertices[2] = m_OriginOffset + new Vector3(v3Width, 0, m_fRadius);
        vertices[4] = m_OriginOffset + new Vector3(-v3Width, 0, v3Length);
        vertices[3] = m_OriginOffset + new Vector3(-v3Width, 0, m_fRadius);

        // Triangle 0,1,4 is the wedge from the origin; 3,2,1 and 1,4,3 together fill the rectangle
        // between the chord and z = m_fRadius.
        int[] triangles = new int[9] { 0, 1, 4, 3, 2, 1, 1, 4, 3 };
        mesh.vertices = vertices;
        mesh.triangles = triangles;
        meshRenderer.material = m_Material;

        if (m_Material.mainTexture != null)
        {
            Vector2[] uvs = new Vector2[newVertexCount];
            // The origin maps to the texture center and the far edge to V = 0, so the full radius
            // spans half the texture; in the 90-degree example, vertex 1 gets UV (0.854, 0.146)
            // and vertex 2 gets (0.854, 0).
            float halfSin = originSin * 0.5f;
            float halfCos = originCos * 0.5f;
            uvs[0].Set(0.5f, 0.5f);
            uvs[1].Set(0.5f + halfSin, 0.5f - halfCos);
            uvs[2].Set(0.5f + halfSin, 0f);
            uvs[3].Set(0.5f - halfSin, 0f);
            uvs[4].Set(0.5f - halfSin, 0.5f - halfCos);
            mesh.uv = uvs;
        }

        m_Material.SetColor("_TintColor", m_Color);
    }
}
public class DynamicMesh : MonoBehaviour
{
    private Mesh m_Mesh = null;
    private MeshRenderer m_Renderer = null;
    private float m_fDuration;
    /// <summary>
    /// Set only when a parameter object is created; if CreateCustomMeshByParam returns after Init
    /// without one, this stays 0 and the next Update destroys the object.
    /// </summary>
    private float m_fEndTime;
    private float m_fStartTime;
    private bool m_bValid;

    /// <summary>
    /// The m_Mesh check makes repeated calls return early, and m_bValid turns on only here, so
    /// Update does nothing until the mesh and renderer exist.
    /// </summary>
    private void Init()
    {
        if (m_Mesh != null)
        {
            return;
        }

        m_Mesh = new Mesh();
        MeshFilter meshFilter = gameObject.AddComponent<MeshFilter>();
        meshFilter.mesh = m_Mesh;
        m_Renderer = gameObject.AddComponent<MeshRenderer>();
        m_Renderer.castShadows = false;
        m_Renderer.receiveShadows = false;
        m_bValid = true;
    }

    private void CreateCustomMesh(CCustomMeshParam meshParam)
    {
        if (meshParam == null)
        {
            return;
        }
        meshParam.GenerateMesh(m_Mesh, m_Renderer);
    }

    private void Update()
    {
        if (!m_bValid)
        {
            return;
        }

        // Real time since startup is used, so Time.timeScale neither stretches nor freezes the
        // lifetime; Destroy removes the whole GameObject, not just this component.
        if (Time.realtimeSinceStartup >= m_fEndTime)
        {
            GameObject.Destroy(gameObject);
            return;
        }
    }

    public void CreateCustomMeshByParam(BattleModule.PreWarnningData configData)
    {
        if (configData == null)
        {
            return;
        }
        Init();

        CCustomMeshParam meshParam = null;
        // Only Circle produces a parameter object here; every other type returns after Init
        // without building geometry.
        switch (configData.m_CustomMeshType)
        {
            case BattleModule.EmCustomMeshType.Circle:
            {
                meshParam = CreateNormalMeshParam(configData);
            }
                break;
            default:
                return;
        }

        if (meshParam != null)
        {
            meshParam.m_CustomMeshType = configData.m_CustomMeshType;
            // GetMaterialByType creates a new Material on each call; if it returns null,
            // GenerateMesh exits early and the object still disappears at its end time.
            meshParam.m_Material = GetMaterialByType(configData.m_CustomMeshType);
            meshParam.m_OriginOffset = configData.m_OriginOffset;
            meshParam.m_Color = configData.m_Color;
            m_fDuration = configData.m_fDuration;
            m_fStartTime = Time.realtimeSinceStartup;
            // Duration is in real-time seconds; for example, 2 set at time 10 gives an end time of
            // 12.
            m_fEndTime = m_fStartTime + m_fDuration;
        }
        CreateCustomMesh(meshParam);
    }

    /// <summary>
    /// Param0 becomes the radius and Param1 the full angle in degrees.
    /// </summary>
    private CSectorCustomMeshParam CreateSectorMeshParam(BattleModule.PreWarnningData configData)
    {
        if (configData == null)
        {
            return null;
        }

        CSectorCustomMeshParam param = new CSectorCustomMeshParam();
        param.m_fRadius = configData.m_fParam0;
        param.m_fAngle = configData.m_fParam1;
        return param;
    }

    /// <summary>
    /// Param0 and Param1 mean radius and ring width for Circle, and width and height for every
    /// other type.
    /// </summary>
    private CNormalCustomMeshParam CreateNormalMeshParam(BattleModule.PreWarnningData configData)
    {
        if (configData == null)
        {
            return null;
        }

        CNormalCustomMeshParam param = new CNormalCustomMeshParam();
        if (configData.m_CustomMeshType == BattleModule.EmCustomMeshType.Circle)
        {
            param.m_fRadius = configData.m_fParam0;
            param.m_fRoundWidth = configData.m_fParam1;
        }
        else
        {
            param.m_fWidth = configData.m_fParam0;
            param.m_fHeight = configData.m_fParam1;
        }
        
        return param;
    }

    /// <summary>
    /// Width and height come from Param0 and Param1; the four border offsets come from their own
    /// config fields.
    /// </summary>
    private C9PatchCustomRectangleMeshParam Create9PatchCustomRectangleMeshParam(BattleModule.PreWarnningData configData)
    {
        if (configData == null)
        {
            return null;
        }

        C9PatchCustomRectangleMeshParam param = new C9PatchCustomRectangleMeshParam();
        param.m_fWidth = configData.m_fParam0;
        param.m_fHeight = configData.m_fParam1;
        param.m_fUOffset = configData.m_fUOffset;
        param.m_fVOffset = configData.m_fVOffset;
        param.m_fWOffset = configData.m_fWOffset;
        param.m_fHOffset = configData.m_fHOffset;

        return param;
    }

    /// <summary>
    /// Circle gets its own shader and no texture. Sector and both rectangle types share the
    /// additive particle shader with a texture loaded from Resources. Any other type, or a material
    /// whose shader is null, yields null.
    /// </summary>
    private Material GetMaterialByType(BattleModule.EmCustomMeshType meshType)
    {
        Material material = null;
        Texture2D defaultTexture = null;
        switch (meshType)
        {
            case BattleModule.EmCustomMeshType.Circle:
                return new Material(Shader.Find("Custom/AttackRangeEffect"));
            case BattleModule.EmCustomMeshType.Sector:
                {
                    material = new Material(Shader.Find("Particles/Additive"));
                    defaultTexture = Resources.Load("Textures/sector") as Texture2D;
                }
                break;
            case BattleModule.EmCustomMeshType.Rectangle9Patch:
            case BattleModule.EmCustomMeshType.Rectangle:
                {
                    material = new Material(Shader.Find("Particles/Additive"));
                    defaultTexture = Resources.Load("Textures/rectangle") as Texture2D;
                }
                break;
        }
        if (material == null || material.shader == null)
        {
            return null;
        }
        material.mainTexture = defaultTexture;
        return material;
    }
}
