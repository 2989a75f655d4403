// Stand-in for the Unity engine's UnityEngine.Texture2D JPEG writer (EncodeToJPG): baseline JPEG (YCbCr 4:4:4, quality-scaled quantisation, fixed-length Huffman codes).
using System;
using System.IO;

namespace UnityEngine
{
    internal static class Jpeg
    {
        static readonly int[] BaseLuma =
        {
            16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55,
            14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
            18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92,
            49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99
        };

        static readonly int[] BaseChroma =
        {
            17, 18, 24, 47, 99, 99, 99, 99, 18, 21, 26, 66, 99, 99, 99, 99,
            24, 26, 56, 99, 99, 99, 99, 99, 47, 66, 99, 99, 99, 99, 99, 99,
            99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99,
            99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99
        };

        // Zigzag: position k of the stream is element ZigZag[k] (row * 8 + column) of the block.
        static readonly int[] ZigZag = MakeZigZag();

        static int[] MakeZigZag()
        {
            int[] order = new int[64];
            int k = 0;
            for (int s = 0; s < 15; s++)
            {
                int lo = Math.Max(0, s - 7), hi = Math.Min(7, s);
                if ((s & 1) == 0) for (int r = hi; r >= lo; r--) order[k++] = r * 8 + (s - r);
                else for (int r = lo; r <= hi; r++) order[k++] = r * 8 + (s - r);
            }
            return order;
        }

        // DC categories 0..11 take 4-bit codes; the 162 AC symbols (EOB, ZRL, run/size pairs) 8-bit codes.
        static readonly byte[] DcSymbols = MakeDcSymbols();
        static readonly byte[] AcSymbols = MakeAcSymbols();

        static byte[] MakeDcSymbols()
        {
            byte[] s = new byte[12];
            for (int i = 0; i < 12; i++) s[i] = (byte)i;
            return s;
        }

        static byte[] MakeAcSymbols()
        {
            byte[] s = new byte[162];
            int k = 0;
            s[k++] = 0x00;
            s[k++] = 0xF0;
            for (int run = 0; run < 16; run++)
                for (int size = 1; size <= 10; size++) s[k++] = (byte)((run << 4) | size);
            return s;
        }

        sealed class BitWriter
        {
            readonly Stream output;
            int buffer, count;

            public BitWriter(Stream s) { output = s; }

            public void Write(int bits, int length)
            {
                for (int i = length - 1; i >= 0; i--)
                {
                    buffer = (buffer << 1) | ((bits >> i) & 1);
                    if (++count == 8) Flush();
                }
            }

            void Flush()
            {
                output.WriteByte((byte)buffer);
                if (buffer == 0xFF) output.WriteByte(0);
                buffer = 0; count = 0;
            }

            public void Finish()
            {
                while (count != 0) Write(1, 1);
            }
        }

        internal static byte[] Encode(int w, int h, Color32[] pixels, int quality)
        {
            quality = Math.Min(100, Math.Max(1, quality));
            int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
            int[] qLuma = Scale(BaseLuma, scale), qChroma = Scale(BaseChroma, scale);

            MemoryStream ms = new MemoryStream();
            Marker(ms, 0xD8);
            Segment(ms, 0xE0, new byte[] { (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 });
            Segment(ms, 0xDB, QuantTable(0, qLuma));
            Segment(ms, 0xDB, QuantTable(1, qChroma));
            Segment(ms, 0xC0, new byte[] { 8, (byte)(h >> 8), (byte)h, (byte)(w >> 8), (byte)w, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1 });
            Segment(ms, 0xC4, HuffTable(0x00, 4, DcSymbols));
            Segment(ms, 0xC4, HuffTable(0x10, 8, AcSymbols));
            Segment(ms, 0xDA, new byte[] { 3, 1, 0x00, 2, 0x00, 3, 0x00, 0, 63, 0 });

            BitWriter bw = new BitWriter(ms);
            int[] dcPred = new int[3];
            double[][] block = { new double[64], new double[64], new double[64] };
            for (int by = 0; by < h; by += 8)
                for (int bx = 0; bx < w; bx += 8)
                {
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 8; x++)
                        {
                            int px = Math.Min(bx + x, w - 1), py = Math.Min(by + y, h - 1);
                            Color32 c = pixels[(h - 1 - py) * w + px];
                            block[0][y * 8 + x] = 0.299 * c.r + 0.587 * c.g + 0.114 * c.b - 128;
                            block[1][y * 8 + x] = -0.168736 * c.r - 0.331264 * c.g + 0.5 * c.b;
                            block[2][y * 8 + x] = 0.5 * c.r - 0.418688 * c.g - 0.081312 * c.b;
                        }
                    for (int comp = 0; comp < 3; comp++)
                        EncodeBlock(bw, block[comp], comp == 0 ? qLuma : qChroma, ref dcPred[comp]);
                }
            bw.Finish();
            Marker(ms, 0xD9);
            return ms.ToArray();
        }

        static int[] Scale(int[] table, int scale)
        {
            int[] q = new int[64];
            for (int i = 0; i < 64; i++) q[i] = Math.Min(255, Math.Max(1, (table[i] * scale + 50) / 100));
            return q;
        }

        static void EncodeBlock(BitWriter bw, double[] f, int[] q, ref int dcPred)
        {
            int[] coef = new int[64];
            for (int v = 0; v < 8; v++)
                for (int u = 0; u < 8; u++)
                {
                    double sum = 0;
                    for (int y = 0; y < 8; y++)
                        for (int x = 0; x < 8; x++)
                            sum += f[y * 8 + x] * Math.Cos((2 * x + 1) * u * Math.PI / 16) * Math.Cos((2 * y + 1) * v * Math.PI / 16);
                    double cu = u == 0 ? 1 / Math.Sqrt(2) : 1, cv = v == 0 ? 1 / Math.Sqrt(2) : 1;
                    coef[v * 8 + u] = (int)Math.Round(0.25 * cu * cv * sum / q[v * 8 + u]);
                }
            int diff = coef[0] - dcPred;
            dcPred = coef[0];
            int dcSize = BitSize(diff);
            bw.Write(dcSize, 4);
            if (dcSize > 0) bw.Write(diff < 0 ? diff + (1 << dcSize) - 1 : diff, dcSize);
            int run = 0;
            for (int k = 1; k < 64; k++)
            {
                int a = coef[ZigZag[k]];
                if (a == 0) { run++; continue; }
                while (run > 15) { bw.Write(AcCode(0xF0), 8); run -= 16; }
                int size = BitSize(a);
                bw.Write(AcCode((run << 4) | size), 8);
                bw.Write(a < 0 ? a + (1 << size) - 1 : a, size);
                run = 0;
            }
            if (run > 0) bw.Write(AcCode(0x00), 8);
        }

        static int BitSize(int v)
        {
            v = Math.Abs(v);
            int n = 0;
            while (v > 0) { n++; v >>= 1; }
            return n;
        }

        // Codes are handed out in the order of AcSymbols, all of one length.
        static int AcCode(int symbol) { return Array.IndexOf(AcSymbols, (byte)symbol); }

        static byte[] QuantTable(int id, int[] q)
        {
            byte[] b = new byte[65];
            b[0] = (byte)id;
            for (int k = 0; k < 64; k++) b[1 + k] = (byte)q[ZigZag[k]];
            return b;
        }

        static byte[] HuffTable(int classAndId, int codeLength, byte[] symbols)
        {
            byte[] b = new byte[17 + symbols.Length];
            b[0] = (byte)classAndId;
            b[codeLength] = (byte)symbols.Length;
            Array.Copy(symbols, 0, b, 17, symbols.Length);
            return b;
        }

        static void Marker(Stream s, int code) { s.WriteByte(0xFF); s.WriteByte((byte)code); }

        static void Segment(Stream s, int code, byte[] body)
        {
            Marker(s, code);
            int len = body.Length + 2;
            s.WriteByte((byte)(len >> 8)); s.WriteByte((byte)len);
            s.Write(body, 0, body.Length);
        }
    }
}
