/*
 * Decodes a byte buffer into a square grid of raw 16-bit heights and returns the height at a world
 * position's truncated x/z cell. Awake stores the component in the static instance, so the last
 * one to wake wins. LoadHeightData has to run before SampleHeight; until then the size is 0 and
 * every sample returns 0.
 */
using UnityEngine;
using SimpleAI.Navigation;

public class HeightmapComponent_UnityTerrain : MonoBehaviour, IHeightmap
{
    public Terrain m_terrain;
    ushort[,] m_heightData;
    int m_heightSize;

    public HeightmapComponent_UnityTerrain()
    {
    }

    public static HeightmapComponent_UnityTerrain instance = null;

    void Start()
    {
    }

    public void Awake()
    {
        instance = this;
    }

    void Update()
    {
    }

    public float SampleHeight(Vector3 position)
    {
        // Casting truncates toward zero, so x 3.9 reads cell 3 and x -0.5 reads cell 0.
        int x = (int)position.x;
        int z = (int)position.z;
        if (x < 0 || z < 0 || x >= m_heightSize || z >= m_heightSize)
        {
            return 0;
        }
        float r = m_heightData[x, z];
        return r;
    }

    public void LoadHeightData(byte[] heightData)
    {
        if (heightData == null || heightData.Length < 2)
        {
            return;
        }

        // The grid size is little-endian in the first two bytes: bytes 0x00, 0x02 give 512.
        int heightSize = heightData[1] << 8;
        heightSize |= heightData[0];

        // The buffer needs 2 header bytes plus 2 bytes per cell, 524290 for size 512; the long
        // math avoids int overflow, and a short buffer keeps the previous grid.
        if ((long)heightSize * heightSize * 2 + 2 > heightData.Length)
        {
            return;
        }

        m_heightSize = heightSize;

        m_heightData = new ushort[m_heightSize, m_heightSize];

        for (int tx = 0; tx < m_heightSize; ++tx)
        {
            for (int tz = 0; tz < m_heightSize; ++tz)
            {
                // Cells are stored x-major: with size 4, cell (1,2) starts at byte (1*4+2)*2+2 =
                // 14, low byte first.
                int heightMapIdx = (tx * m_heightSize + tz) * 2 + 2;
                ushort curHeight = (ushort)((heightData[heightMapIdx + 1] << 8));
                curHeight |= heightData[heightMapIdx];
                m_heightData[tx, tz] = curHeight;
            }
        }
    }
}
