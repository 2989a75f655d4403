// Stand-in for the Unity engine's UnityEngine.Texture2D PNG codec (EncodeToPNG, LoadImage): plain PNG (8-bit grey/RGB/RGBA) encoding and decoding; JPEG gives its size only.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    internal static class Png
    {
        static readonly byte[] Signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
        static uint[] crcTable;

        // Rows bottom-up in memory (as textures are), top-down in the file.
        internal static byte[] Encode(int w, int h, Color32[] pixels)
        {
            MemoryStream raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    Color32 c = pixels[y * w + x];
                    raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a);
                }
            }
            MemoryStream z = new MemoryStream();
            using (ZLibStream zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            MemoryStream png = new MemoryStream();
            png.Write(Signature, 0, Signature.Length);
            byte[] ihdr = new byte[13];
            PutInt(ihdr, 0, w); PutInt(ihdr, 4, h);
            ihdr[8] = 8; ihdr[9] = 6;
            WriteChunk(png, "IHDR", ihdr);
            WriteChunk(png, "IDAT", z.ToArray());
            WriteChunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        internal static bool Decode(byte[] data, out int w, out int h, out Color32[] pixels)
        {
            w = h = 0; pixels = null;
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0xFF && data[1] == 0xD8) return JpegSize(data, out w, out h);
            for (int i = 0; i < 8; i++) if (data[i] != Signature[i]) return false;
            int pos = 8, bitDepth = 0, colorType = 0, interlace = 0;
            MemoryStream idat = new MemoryStream();
            while (pos + 8 <= data.Length)
            {
                int len = GetInt(data, pos);
                string type = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
                if (len < 0 || pos + 12 + len > data.Length) return false;
                if (type == "IHDR")
                {
                    w = GetInt(data, pos + 8); h = GetInt(data, pos + 12);
                    bitDepth = data[pos + 16]; colorType = data[pos + 17]; interlace = data[pos + 20];
                }
                else if (type == "IDAT") idat.Write(data, pos + 8, len);
                else if (type == "IEND") break;
                pos += 12 + len;
            }
            if (w <= 0 || h <= 0) return false;
            int channels = colorType == 6 ? 4 : colorType == 2 ? 3 : colorType == 0 ? 1 : colorType == 4 ? 2 : 0;
            if (bitDepth != 8 || channels == 0 || interlace != 0) return true;
            byte[] raw;
            idat.Position = 0;
            using (ZLibStream zs = new ZLibStream(idat, CompressionMode.Decompress))
            using (MemoryStream outStream = new MemoryStream()) { zs.CopyTo(outStream); raw = outStream.ToArray(); }
            int stride = w * channels;
            if (raw.Length < (stride + 1) * h) return true;
            byte[] prev = new byte[stride], cur = new byte[stride];
            pixels = new Color32[w * h];
            for (int row = 0; row < h; row++)
            {
                int filter = raw[row * (stride + 1)];
                Array.Copy(raw, row * (stride + 1) + 1, cur, 0, stride);
                Unfilter(filter, cur, prev, channels);
                int y = h - 1 - row;
                for (int x = 0; x < w; x++)
                {
                    int o = x * channels;
                    byte r = cur[o], g, b, a = 255;
                    if (channels >= 3) { g = cur[o + 1]; b = cur[o + 2]; if (channels == 4) a = cur[o + 3]; }
                    else { g = b = r; if (channels == 2) a = cur[o + 1]; }
                    pixels[y * w + x] = new Color32(r, g, b, a);
                }
                byte[] t = prev; prev = cur; cur = t;
            }
            return true;
        }

        static void Unfilter(int filter, byte[] cur, byte[] prev, int bpp)
        {
            for (int i = 0; i < cur.Length; i++)
            {
                int left = i >= bpp ? cur[i - bpp] : 0, up = prev[i], upLeft = i >= bpp ? prev[i - bpp] : 0;
                switch (filter)
                {
                    case 1: cur[i] = (byte)(cur[i] + left); break;
                    case 2: cur[i] = (byte)(cur[i] + up); break;
                    case 3: cur[i] = (byte)(cur[i] + (left + up) / 2); break;
                    case 4:
                        int p = left + up - upLeft, pa = Math.Abs(p - left), pb = Math.Abs(p - up), pc = Math.Abs(p - upLeft);
                        cur[i] = (byte)(cur[i] + (pa <= pb && pa <= pc ? left : pb <= pc ? up : upLeft));
                        break;
                }
            }
        }

        static bool JpegSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            int pos = 2;
            while (pos + 9 < d.Length)
            {
                if (d[pos] != 0xFF) return false;
                int marker = d[pos + 1];
                int len = (d[pos + 2] << 8) | d[pos + 3];
                if (marker >= 0xC0 && marker <= 0xC3)
                {
                    h = (d[pos + 5] << 8) | d[pos + 6];
                    w = (d[pos + 7] << 8) | d[pos + 8];
                    return w > 0 && h > 0;
                }
                pos += 2 + len;
            }
            return false;
        }

        static void WriteChunk(Stream s, string type, byte[] body)
        {
            byte[] head = new byte[8];
            PutInt(head, 0, body.Length);
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head, 0, 8);
            s.Write(body, 0, body.Length);
            uint crc = Crc(head, 4, 4, 0xFFFFFFFFu);
            crc = Crc(body, 0, body.Length, crc) ^ 0xFFFFFFFFu;
            byte[] c = new byte[4];
            PutInt(c, 0, (int)crc);
            s.Write(c, 0, 4);
        }

        static uint Crc(byte[] buf, int off, int len, uint crc)
        {
            if (crcTable == null)
            {
                uint[] table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                    table[n] = c;
                }
                crcTable = table;
            }
            for (int i = off; i < off + len; i++) crc = crcTable[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
            return crc;
        }

        static void PutInt(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static int GetInt(byte[] b, int o) { return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3]; }
    }
}
