using System;
using System.IO;
using System.Text;

namespace ZenraLix
{
    /// <summary>
    /// Byte stream that sheet rows, the sheet index and the string cache are read through. One
    /// Serial call serves both directions: a reading stream fills the value, a writing stream
    /// stores it, so a row's fields are listed once for both sides. Values are little-endian.
    /// The buffer holds a 4-byte header (the length prefix a record is stored with) in front of
    /// the payload: positions, Move and Length count from the payload, so a stream made over a
    /// record starts reading after its prefix, and Move(-4) steps back onto the prefix.
    /// </summary>
    public class MemStream
    {
        private const int HEADER_SIZE = 4;
        private const int INIT_SIZE = 256;

        private byte[] _Buffer;
        // Absolute index (header included) of the next byte to read or write.
        private int _Pos;
        // Absolute index one past the last byte of data.
        private int _End;
        private bool _IsReading;

        /// <summary>
        /// An empty stream; a reading one gets its data by SetData.
        /// </summary>
        public MemStream(bool inputStream)
        {
            _IsReading = inputStream;
            _Buffer = new byte[HEADER_SIZE + INIT_SIZE];
            _Pos = HEADER_SIZE;
            _End = HEADER_SIZE;
        }

        /// <summary>
        /// A reading stream over the first length bytes of data, the first 4 of them being the
        /// header. copy false wraps data itself; true reads from a copy.
        /// </summary>
        public MemStream(byte[] data, int length, bool copy)
        {
            _IsReading = true;
            int end = Math.Min(length, data.Length);
            if (copy)
            {
                _Buffer = new byte[end];
                System.Buffer.BlockCopy(data, 0, _Buffer, 0, end);
            }
            else
            {
                _Buffer = data;
            }
            _End = end;
            _Pos = HEADER_SIZE;
        }

        /// <summary>
        /// Payload bytes: those held by a reading stream, those written so far by a writing one.
        /// </summary>
        public int Length()
        {
            return Math.Max(0, _End - HEADER_SIZE);
        }

        /// <summary>
        /// The position in the payload; negative while on the header.
        /// </summary>
        public int GetPos()
        {
            return _Pos - HEADER_SIZE;
        }

        /// <summary>
        /// Moves the position by a number of bytes, back when negative. A reading stream stays
        /// within its header and data.
        /// </summary>
        public void Move(int bytes)
        {
            int pos = _Pos + bytes;
            if (pos < 0 || (_IsReading && pos > _End))
            {
                throw new EndOfStreamException("MemStream: move out of the data");
            }
            if (!_IsReading)
            {
                Reserve(pos);
            }
            _Pos = pos;
        }

        /// <summary>
        /// The whole array, header included.
        /// </summary>
        public byte[] Buffer()
        {
            return _Buffer;
        }

        /// <summary>
        /// Makes data the stream's data, read from the start of the payload. Its header holds the
        /// payload length; where the header gives no length that fits, the rest of the array is
        /// the payload.
        /// </summary>
        public void SetData(byte[] data)
        {
            _Buffer = data;
            _IsReading = true;
            _Pos = HEADER_SIZE;
            _End = data.Length;
            if (data.Length >= HEADER_SIZE)
            {
                int len = BitConverter.ToInt32(data, 0);
                if (len >= 0 && len <= data.Length - HEADER_SIZE)
                {
                    _End = HEADER_SIZE + len;
                }
            }
        }

        #region Serial
        // A read past the end of the data throws EndOfStreamException and leaves the value as it
        // was.
        public void Serial(ref byte value)
        {
            if (_IsReading)
            {
                Need(1);
                value = _Buffer[_Pos++];
            }
            else
            {
                Reserve(_Pos + 1);
                _Buffer[_Pos++] = value;
                Written();
            }
        }

        public void Serial(ref ushort value)
        {
            ulong v = value;
            SerialBytes(ref v, 2);
            value = (ushort)v;
        }

        public void Serial(ref int value)
        {
            ulong v = (uint)value;
            SerialBytes(ref v, 4);
            value = (int)(uint)v;
        }

        public void Serial(ref uint value)
        {
            ulong v = value;
            SerialBytes(ref v, 4);
            value = (uint)v;
        }

        public void Serial(ref double value)
        {
            ulong v = (ulong)BitConverter.DoubleToInt64Bits(value);
            SerialBytes(ref v, 8);
            value = BitConverter.Int64BitsToDouble((long)v);
        }

        /// <summary>
        /// A 32-bit byte count, then the UTF-8 bytes. null is written as an empty string.
        /// </summary>
        public void Serial(ref string value)
        {
            if (_IsReading)
            {
                byte[] bytes = null;
                SerialArray(ref bytes);
                value = Encoding.UTF8.GetString(bytes);
            }
            else
            {
                byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
                SerialArray(ref bytes);
            }
        }

        /// <summary>
        /// A 32-bit count of UTF-16 units, then 2 bytes for each.
        /// </summary>
        public void SerialUnicodeString(ref string value)
        {
            string s = value ?? string.Empty;
            int len = s.Length;
            Serial(ref len);
            if (_IsReading)
            {
                if (len < 0 || (long)len * 2 > _End - _Pos)
                {
                    throw new EndOfStreamException("MemStream: string past the end of the data");
                }
                char[] chars = new char[len];
                for (int i = 0; i < len; i++)
                {
                    ushort c = 0;
                    Serial(ref c);
                    chars[i] = (char)c;
                }
                value = new string(chars);
            }
            else
            {
                for (int i = 0; i < len; i++)
                {
                    ushort c = s[i];
                    Serial(ref c);
                }
            }
        }

        /// <summary>
        /// A 32-bit count, then the bytes. Reading makes a new array; null is written as empty.
        /// </summary>
        public void SerialArray(ref byte[] value)
        {
            int len = (_IsReading || value == null) ? 0 : value.Length;
            Serial(ref len);
            if (_IsReading)
            {
                if (len < 0 || len > _End - _Pos)
                {
                    throw new EndOfStreamException("MemStream: array past the end of the data");
                }
                value = new byte[len];
                System.Buffer.BlockCopy(_Buffer, _Pos, value, 0, len);
            }
            else
            {
                Reserve(_Pos + len);
                if (len > 0)
                {
                    System.Buffer.BlockCopy(value, 0, _Buffer, _Pos, len);
                }
            }
            _Pos += len;
            if (!_IsReading)
            {
                Written();
            }
        }
        #endregion

        private void SerialBytes(ref ulong value, int count)
        {
            if (_IsReading)
            {
                Need(count);
                ulong v = 0;
                for (int i = count - 1; i >= 0; i--)
                {
                    v = (v << 8) | _Buffer[_Pos + i];
                }
                _Pos += count;
                value = v;
            }
            else
            {
                Reserve(_Pos + count);
                ulong v = value;
                for (int i = 0; i < count; i++)
                {
                    _Buffer[_Pos++] = (byte)v;
                    v >>= 8;
                }
                Written();
            }
        }

        private void Need(int count)
        {
            if (_Pos < 0 || _Pos + count > _End)
            {
                throw new EndOfStreamException("MemStream: read past the end of the data");
            }
        }

        private void Written()
        {
            if (_Pos > _End)
            {
                _End = _Pos;
            }
        }

        private void Reserve(int size)
        {
            if (size > _Buffer.Length)
            {
                int newSize = Math.Max(size, _Buffer.Length * 2);
                byte[] buf = new byte[newSize];
                System.Buffer.BlockCopy(_Buffer, 0, buf, 0, _End);
                _Buffer = buf;
            }
        }
    }
}
