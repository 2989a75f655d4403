/*
 * Serves byte ranges of the battle config data from either an in-memory array or an open file; an
 * array given to Load(byte[]) takes priority over any file stream.
 */
using UnityEngine;
using System.IO;

namespace BattleModule
{
    // 二进制数据源IO 读取封装
    public class FileReadManager
    {
        private FileStream m_FileStream;
        private byte[] m_Bytes;

        public bool Load(string path)
        {
            try
            {
                // The stream stays open for later reads; a failure is logged and reported as
                // false.
                m_FileStream = File.OpenRead(path);
            }
            catch(System.Exception ex)
            {
                Debug.Log(ex.ToString());
                return false;
            }           
            return true;
        }

        public bool Load(byte[] bytes)
        {
            m_Bytes = bytes;
            return true;
        }

        // 根据索引信息读取具体数据源
        public bool ReadData(int offset, int size, ref byte[] data)
        {
            // A zero size fails at once, which also makes GetConfigData return null for an empty
            // record.
            if (size == 0)
            {
                return false;
            }
            // The caller's buffer is reused when it is large enough, so it may be longer than size
            // and only its first size bytes hold this record.
            if (data == null || data.Length < size)
            {
                data = new byte[size];
            }
            else
            {
                data.Initialize();
            }

            if (m_Bytes != null)
            {
                // Array.Copy throws when offset plus size runs past the array, and that is not
                // caught here.
                System.Array.Copy(m_Bytes, offset, data, 0, size);
                return true;
            }
            else
            {
                if (m_FileStream == null)
                {
                    return false;
                }

                try
                {
                    m_FileStream.Seek(offset, SeekOrigin.Begin);
                    m_FileStream.Read(data, 0, size);
                }
                catch (System.Exception ex)
                {
                    Debug.LogWarning(ex.ToString());
                    return false;
                }
            }           
            return true;
        }
    }
}
