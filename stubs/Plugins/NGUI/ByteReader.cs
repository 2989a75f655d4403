// Stand-in for the NGUI plug-in's ByteReader: reads UTF-8 text lines from bytes and parses "key = value" dictionaries.
using System.Collections.Generic;
using System.Text;

public class ByteReader
{
    readonly byte[] mBuffer;
    int mOffset = 0;

    public ByteReader(byte[] bytes)
    {
        mBuffer = bytes;
    }

    public bool canRead { get { return mBuffer != null && mOffset < mBuffer.Length; } }

    // The next non-empty line, without its line end (and without a UTF-8 byte order mark); null at the end.
    public string ReadLine()
    {
        while (canRead)
        {
            int start = mOffset;
            if (start == 0 && mBuffer.Length >= 3 && mBuffer[0] == 0xEF && mBuffer[1] == 0xBB && mBuffer[2] == 0xBF) start = 3;
            int end = start;
            while (end < mBuffer.Length && mBuffer[end] != (byte)'\n' && mBuffer[end] != (byte)'\r') ++end;
            mOffset = end;
            while (mOffset < mBuffer.Length && (mBuffer[mOffset] == (byte)'\n' || mBuffer[mOffset] == (byte)'\r')) ++mOffset;
            if (end > start) return Encoding.UTF8.GetString(mBuffer, start, end - start);
        }
        return null;
    }

    // Reads "key = value" lines; lines starting with "//" are comments, "\n" in a value becomes a line break, and a later key replaces an earlier one.
    public Dictionary<string, string> ReadDictionary()
    {
        Dictionary<string, string> dict = new Dictionary<string, string>();
        char[] separator = new char[] { '=' };
        string line;
        while ((line = ReadLine()) != null)
        {
            if (line.StartsWith("//")) continue;
            string[] split = line.Split(separator, 2, System.StringSplitOptions.RemoveEmptyEntries);
            if (split.Length == 2)
            {
                string key = split[0].Trim();
                string val = split[1].Trim().Replace("\\n", "\n");
                dict[key] = val;
            }
        }
        return dict;
    }
}
