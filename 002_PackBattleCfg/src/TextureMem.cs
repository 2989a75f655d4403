/*
 * Estimates how many bytes a texture takes from its width, height, TextureFormat and number of mip
 * levels. CalculateUnityImageSize sums the sizes of the levels through CalculateMipMapOffset,
 * which halves the dimensions at each level and asks CalculateImageSize for each one. Compressed
 * formats use block or bits-per-pixel formulas with minimum dimensions; other formats multiply a
 * byte count per pixel by the area.
 */
using System;
using UnityEngine;

public class TextureMem
{
    #region
    /// <summary>
    /// Indexed by the integer value of TextureFormat; GetBytesFromTextureFormat reads each entry as
    /// bytes per pixel.
    /// </summary>
    private static int[] kTextureByteTable ={
				0, //_invalid
				1, //Alpha8
				2, //ARGB4444
				3, //RGB24
				4, //RGBA32
				4, //ARGB32
				16, //ARGBFloat - utilized for internal Cubemap storage
				2, //RGB565
				3, //BGR24
				2, //AlphaLum16 - Not supported in Unity 3.3
               0,
               0,
               0,
               2, //ARGB16
			};
    /// <summary>
    /// Entry n holds the position of the highest set bit of n for n from 0 to 15, with -1 for 0.
    /// </summary>
    private static int[] gHighestBitLut =
      {
          -1, 0, 1, 1, 2, 2, 2, 2, 
          3, 3, 3, 3, 3, 3, 3, 3
      };
    private static int HighestBit(int mask)
    {
        // Narrows the mask by 16, 8 and then 4 bits before the table lookup, e.g. 256: the 0xff00
        // test adds 8 and leaves 1, and the lookup adds 0, giving 8.
        int result = 0;

        if ((mask & 0xffff0000) != 0)
        {
            result = 16;
            mask >>= 16;
        }

        if ((mask & 0xff00) != 0)
        {
            result += 8;
            mask >>= 8;
        }

        if ((mask & 0xf0) != 0)
        {
            result += 4;
            mask >>= 4;
        }

        result += gHighestBitLut[mask];

        return result;
    }

    private static int CalculateMipMapCount3D(int width, int height, int depth)
    {
        int maxmip = HighestBit(width);
        maxmip = Math.Max(maxmip, HighestBit(height));
        maxmip = Math.Max(maxmip, HighestBit(depth));
        // Levels run from the highest bit down to 0, so 256x128x1 gives max(8, 7, 0) + 1 = 9
        // levels.
        maxmip++;

        return maxmip;
    }

    private static uint GetBytesFromTextureFormat(TextureFormat inFormat)
    {
        // Formats whose value lies past the end of the table count as 0 bytes per pixel, which
        // makes their uncompressed size 0.
        if (inFormat >= (TextureFormat)kTextureByteTable.Length) return 0;

        int dstbyteCount;
        if (inFormat == TextureFormat.RGBA32)
            dstbyteCount = 4;
        else
            dstbyteCount = kTextureByteTable[(int)inFormat];

        return (uint)dstbyteCount;
    }

    private static int GetRowBytesFromWidthAndFormat(int width, TextureFormat inFormat)
    {
        return (int)GetBytesFromTextureFormat(inFormat) * width;
    }

    private static int CalculateImageSize(int width, int height, TextureFormat format)
    {
        if (format == TextureFormat.DXT1 || format == TextureFormat.ATC_RGB4)
        {
            // Four-by-four blocks of 8 bytes with each side rounded up, e.g. 100x60 gives 25 * 15
            // * 8 = 3000 bytes.
            return ((width + 3) / 4) * ((height + 3) / 4) * 8;
        }
        else if (format == TextureFormat.DXT5 || format == TextureFormat.ATC_RGBA8)
        {
            return ((width + 3) / 4) * ((height + 3) / 4) * 16;
        }
        else if (format == TextureFormat.PVRTC_RGB4
            || format == TextureFormat.PVRTC_RGBA4)
        {
            // Four bits per pixel with each side padded to at least 8, e.g. 4x4 gives 8 * 8 * 4 =
            // 256 bits, which is 32 bytes; the +7 rounds a partial byte up.
            return (Math.Max(width, 8) * Math.Max(height, 8) * 4 + 7) / 8;
        }
        else if (format == TextureFormat.PVRTC_RGB2
            || format == TextureFormat.PVRTC_RGBA2)
        {
            return (Math.Max(width, 16) * Math.Max(height, 8) * 2 + 7) / 8;
        }
        else if (format == TextureFormat.ETC_RGB4
            || format == TextureFormat.ETC2_RGB
            || format == TextureFormat.ETC2_RGBA1
            || format == TextureFormat.EAC_R
            || format == TextureFormat.EAC_R_SIGNED)
        {
            return (Math.Max(width, 4) * Math.Max(height, 4) * 4 + 7) / 8;
        }
        else if (format == TextureFormat.ETC2_RGBA8
            || format == TextureFormat.EAC_RG
            || format == TextureFormat.EAC_RG_SIGNED)
        {
            return (Math.Max(width, 4) * Math.Max(height, 4) * 8 + 7) / 8;
        }
        else
        {
            return GetRowBytesFromWidthAndFormat(width, format) * height;
        }
    }

    private static int CalculateMipMapOffset(int width, int height, TextureFormat format, int miplevel)
    {
        if (width == 0 || height == 0) return 0;

        int size = 0;

        // Sums levels 0 to miplevel-1, halving each side per level but never below 1, e.g. 4x4
        // RGBA32 with miplevel 3 gives 64 + 16 + 4 = 84.
        for (int i = 0; i < miplevel; ++i)
            size += CalculateImageSize(Math.Max(width >> i, 1), Math.Max(height >> i, 1), format);

        return size;
    }

    private static int CalculateImageMipMapSize(int width, int height, TextureFormat format)
    {
        int miplevels = CalculateMipMapCount3D(width, height, 1);
        return CalculateMipMapOffset(width, height, format, miplevels);
    }

    public static int CalculateUnityImageSize(int width, int height, TextureFormat format, int miplevel)
    {
        // miplevel is a count of levels, not an index: 1 returns the base level alone and 0
        // returns 0.
        return CalculateMipMapOffset(width, height, format, miplevel);
    }
    #endregion
}
