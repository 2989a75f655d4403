using System;
using System.IO;
using System.Text;

namespace ZenraLix
{
    /// <summary>
    /// Bit-level message stream. One Serial call serves both directions: a writing stream packs the
    /// value, a reading stream fills it, so a message's fields are listed once for both sides.
    /// Values are packed most significant bit first with no alignment, so aligned whole numbers
    /// come out in network byte order. The buffer keeps 4 bytes in front of the payload for the
    /// length prefix that FixMsg fills in before sending; Length, positions and LoadBytes count
    /// from the payload, and Buffer returns the whole array with the payload at offset 4.
    /// </summary>
    public class BitMemStream : IStream
    {
        private const int HEADER_SIZE = 4;
        private const int INIT_SIZE = 256;

        private byte[] _Buffer;
        // Payload bytes of a reading stream; a writing stream's length follows _BitPos.
        private int _Length;
        private long _BitPos;
        private bool _IsReading;

        public BitMemStream(bool inputStream)
        {
            _IsReading = inputStream;
            _Buffer = new byte[HEADER_SIZE + INIT_SIZE];
        }

        /// <summary>
        /// A reading stream over the first length bytes of data.
        /// </summary>
        public BitMemStream(byte[] data, int length)
        {
            _IsReading = true;
            _Buffer = new byte[HEADER_SIZE + INIT_SIZE];
            LoadBytes(data, 0, Math.Min(length, data.Length));
        }

        public bool IsReading { get { return _IsReading; } }

        /// <summary>
        /// Writing to reading: what was written becomes the data to read, read from the start.
        /// Reading to writing: writes go on after the data held.
        /// </summary>
        public void Invert()
        {
            if (_IsReading)
            {
                _BitPos = (long)_Length * 8;
            }
            else
            {
                _Length = (int)((_BitPos + 7) >> 3);
                _BitPos = 0;
            }
            _IsReading = !_IsReading;
        }

        /// <summary>
        /// Drops the data; the stream keeps its direction.
        /// </summary>
        public void Reset()
        {
            _Length = 0;
            _BitPos = 0;
        }

        /// <summary>
        /// Goes back to the start: a reading stream reads its data again, a writing stream writes
        /// anew.
        /// </summary>
        public void Clear()
        {
            _BitPos = 0;
        }

        /// <summary>
        /// Payload bytes: those held by a reading stream, those written so far by a writing one.
        /// </summary>
        public uint Length()
        {
            return (uint)(_IsReading ? _Length : (int)((_BitPos + 7) >> 3));
        }

        public byte[] Buffer()
        {
            return _Buffer;
        }

        public int BufferLengthR { get { return _Buffer.Length; } }

        public int LengthR { get { return (int)Length(); } }

        /// <summary>
        /// Writes the payload length, big-endian, into the 4 bytes in front of the payload.
        /// </summary>
        public void FixMsg()
        {
            uint len = Length();
            _Buffer[0] = (byte)(len >> 24);
            _Buffer[1] = (byte)(len >> 16);
            _Buffer[2] = (byte)(len >> 8);
            _Buffer[3] = (byte)len;
        }

        /// <summary>
        /// Replaces the data with length bytes of src from offset and rewinds.
        /// </summary>
        public void LoadBytes(byte[] src, int offset, int length)
        {
            Reserve(length);
            System.Buffer.BlockCopy(src, offset, _Buffer, HEADER_SIZE, length);
            _Length = length;
            _BitPos = 0;
        }

        /// <summary>
        /// Makes room for length bytes of data and returns the buffer to copy them to, at offset
        /// 4. The stream then holds length bytes, read from the start.
        /// </summary>
        public byte[] BufferToFill(uint length)
        {
            Reserve((int)length);
            _Length = (int)length;
            _BitPos = 0;
            return _Buffer;
        }

        /// <summary>
        /// Copies the data, the position and the direction of other.
        /// </summary>
        public void Clone(BitMemStream other)
        {
            int bytes = (int)other.Length();
            Reserve(bytes);
            System.Buffer.BlockCopy(other._Buffer, HEADER_SIZE, _Buffer, HEADER_SIZE, bytes);
            _Length = other._Length;
            _BitPos = other._BitPos;
            _IsReading = other._IsReading;
        }

        public uint GetPosInBit()
        {
            return (uint)_BitPos;
        }

        /// <summary>
        /// The position in whole bytes.
        /// </summary>
        public int GetPos()
        {
            return (int)(_BitPos >> 3);
        }

        /// <summary>
        /// Moves the position by a number of bytes, back when negative.
        /// </summary>
        public void Move(int bytes)
        {
            long pos = _BitPos + (long)bytes * 8;
            if (pos < 0 || (_IsReading && pos > (long)_Length * 8))
            {
                throw new EndOfStreamException("BitMemStream: move out of the data");
            }
            if (!_IsReading)
            {
                Reserve((int)((pos + 7) >> 3));
            }
            _BitPos = pos;
        }

        #region Serial
        // Each Serial returns true once the value has gone through the stream; a read past the end
        // of the data throws EndOfStreamException and leaves the value as it was.
        public bool Serial(ref bool value)
        {
            if (_IsReading) value = ReadBits(1) != 0;
            else WriteBits(value ? 1UL : 0UL, 1);
            return true;
        }

        public bool SerialBit(ref bool value)
        {
            return Serial(ref value);
        }

        public bool Serial(ref byte value)
        {
            if (_IsReading) value = (byte)ReadBits(8);
            else WriteBits(value, 8);
            return true;
        }

        public bool Serial(ref sbyte value)
        {
            if (_IsReading) value = (sbyte)(byte)ReadBits(8);
            else WriteBits((byte)value, 8);
            return true;
        }

        public bool Serial(ref short value)
        {
            if (_IsReading) value = (short)(ushort)ReadBits(16);
            else WriteBits((ushort)value, 16);
            return true;
        }

        public bool Serial(ref ushort value)
        {
            if (_IsReading) value = (ushort)ReadBits(16);
            else WriteBits(value, 16);
            return true;
        }

        public bool Serial(ref int value)
        {
            if (_IsReading) value = (int)(uint)ReadBits(32);
            else WriteBits((uint)value, 32);
            return true;
        }

        public bool Serial(ref uint value)
        {
            if (_IsReading) value = (uint)ReadBits(32);
            else WriteBits(value, 32);
            return true;
        }

        public bool Serial(ref long value)
        {
            if (_IsReading) value = (long)ReadBits(64);
            else WriteBits((ulong)value, 64);
            return true;
        }

        public bool Serial(ref ulong value)
        {
            if (_IsReading) value = ReadBits(64);
            else WriteBits(value, 64);
            return true;
        }

        public bool SerialUInt64(ref ulong value)
        {
            return Serial(ref value);
        }

        public bool Serial(ref float value)
        {
            if (_IsReading) value = BitConverter.ToSingle(BitConverter.GetBytes((uint)ReadBits(32)), 0);
            else WriteBits(BitConverter.ToUInt32(BitConverter.GetBytes(value), 0), 32);
            return true;
        }

        public bool Serial(ref double value)
        {
            if (_IsReading) value = BitConverter.Int64BitsToDouble((long)ReadBits(64));
            else WriteBits((ulong)BitConverter.DoubleToInt64Bits(value), 64);
            return true;
        }

        /// <summary>
        /// The nbits low bits of value. Reading with resetvalue false ORs the bits into value.
        /// </summary>
        public bool Serial(ref uint value, uint nbits, bool resetvalue = true)
        {
            if (_IsReading)
            {
                uint bits = (uint)ReadBits((int)nbits);
                value = resetvalue ? bits : (value | bits);
            }
            else
            {
                WriteBits(value, (int)nbits);
            }
            return true;
        }

        public bool Serial(ref ulong value, uint nbits)
        {
            if (_IsReading) value = ReadBits((int)nbits);
            else WriteBits(value, (int)nbits);
            return true;
        }

        public bool SerialAndLog(ref uint value, uint nbits)
        {
            return Serial(ref value, nbits, true);
        }

        /// <summary>
        /// A 32-bit byte count, then the UTF-8 bytes. null is written as an empty string.
        /// </summary>
        public bool Serial(ref string value)
        {
            if (_IsReading)
            {
                byte[] bytes = ReadSizedBytes();
                value = Encoding.UTF8.GetString(bytes);
            }
            else
            {
                byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
                uint len = (uint)bytes.Length;
                Serial(ref len);
                WriteBytes(bytes, 0, bytes.Length);
            }
            return true;
        }

        /// <summary>
        /// A 32-bit count of UTF-16 units, then 16 bits for each.
        /// </summary>
        public void SerialUnicodeString(ref string value)
        {
            if (_IsReading)
            {
                uint len = 0;
                Serial(ref len);
                CheckRemaining((long)len * 16);
                char[] chars = new char[len];
                for (int i = 0; i < chars.Length; i++)
                {
                    chars[i] = (char)ReadBits(16);
                }
                value = new string(chars);
            }
            else
            {
                string s = value ?? string.Empty;
                uint len = (uint)s.Length;
                Serial(ref len);
                for (int i = 0; i < s.Length; i++)
                {
                    WriteBits(s[i], 16);
                }
            }
        }

        /// <summary>
        /// len bytes of buf from offset, without a size.
        /// </summary>
        public void SerialBuffer(ref byte[] buf, int offset, uint len)
        {
            if (_IsReading)
            {
                CheckRemaining((long)len * 8);
                ReadBytes(buf, offset, (int)len);
            }
            else
            {
                WriteBytes(buf, offset, (int)len);
            }
        }

        /// <summary>
        /// A 32-bit size, then that many bytes of buf from offset.
        /// </summary>
        public void SerialBufferWithSize(ref byte[] buf, int offset, ref uint len)
        {
            Serial(ref len);
            if (_IsReading && (buf == null || buf.Length < offset + len))
            {
                CheckRemaining((long)len * 8);
                Array.Resize(ref buf, offset + (int)len);
            }
            SerialBuffer(ref buf, offset, len);
        }

        /// <summary>
        /// The stream's bytes with a 32-bit size in front. Reading refills stream, or makes one
        /// when it is null.
        /// </summary>
        public void Serial(ref MemoryStream stream)
        {
            if (_IsReading)
            {
                byte[] bytes = ReadSizedBytes();
                if (stream == null)
                {
                    stream = new MemoryStream();
                }
                stream.SetLength(0L);
                stream.Write(bytes, 0, bytes.Length);
                stream.Position = 0;
            }
            else
            {
                uint len = (uint)stream.Length;
                Serial(ref len);
                WriteBytes(stream.ToArray(), 0, (int)len);
            }
        }

        /// <summary>
        /// Reads one protobuf message written with a 32-bit size in front, as WirtePB and
        /// Serial(ref MemoryStream) write it. Returns null when the bytes are not that message.
        /// </summary>
        public T ReadPB<T>() where T : class
        {
            try
            {
                byte[] bytes = ReadSizedBytes();
                using (MemoryStream ms = new MemoryStream(bytes))
                {
                    return ProtoBuf.Serializer.Deserialize<T>(ms);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes one protobuf message with a 32-bit size in front.
        /// </summary>
        public void WirtePB<T>(T pb) where T : class
        {
            MemoryStream ms = new MemoryStream();
            ProtoBuf.Serializer.Serialize<T>(ms, pb);
            Serial(ref ms);
        }
        #endregion

        #region bits
        private byte[] ReadSizedBytes()
        {
            uint len = 0;
            Serial(ref len);
            CheckRemaining((long)len * 8);
            byte[] bytes = new byte[len];
            ReadBytes(bytes, 0, (int)len);
            return bytes;
        }

        private void CheckRemaining(long nbits)
        {
            if (_BitPos + nbits > (long)_Length * 8)
            {
                throw new EndOfStreamException("BitMemStream: reading past the end of the data");
            }
        }

        private void Reserve(int payloadBytes)
        {
            int needed = HEADER_SIZE + payloadBytes;
            if (needed > _Buffer.Length)
            {
                Array.Resize(ref _Buffer, Math.Max(needed, _Buffer.Length * 2));
            }
        }

        private ulong ReadBits(int nbits)
        {
            CheckRemaining(nbits);
            ulong value = 0;
            for (int i = 0; i < nbits; i++)
            {
                int b = _Buffer[HEADER_SIZE + (int)(_BitPos >> 3)];
                value = (value << 1) | (uint)((b >> (7 - (int)(_BitPos & 7))) & 1);
                _BitPos++;
            }
            return value;
        }

        private void WriteBits(ulong value, int nbits)
        {
            Reserve((int)((_BitPos + nbits + 7) >> 3));
            for (int i = nbits - 1; i >= 0; i--)
            {
                int index = HEADER_SIZE + (int)(_BitPos >> 3);
                int shift = 7 - (int)(_BitPos & 7);
                if (shift == 7)
                {
                    _Buffer[index] = 0;
                }
                if (((value >> i) & 1UL) != 0)
                {
                    _Buffer[index] |= (byte)(1 << shift);
                }
                _BitPos++;
            }
        }

        private void ReadBytes(byte[] dest, int offset, int count)
        {
            for (int i = 0; i < count; i++)
            {
                dest[offset + i] = (byte)ReadBits(8);
            }
        }

        private void WriteBytes(byte[] src, int offset, int count)
        {
            for (int i = 0; i < count; i++)
            {
                WriteBits(src[offset + i], 8);
            }
        }
        #endregion
    }
}
