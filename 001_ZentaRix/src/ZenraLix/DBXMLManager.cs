/*
 * Holds a database tree read from a binary blob, plus a 128-bit hash stored as two 64-bit words.
 * Init reads the two words and a node count capped at 90000, then lets RootBranch deserialize the
 * rest of the blob. InitMd5 reads only the two words. DBMSGMd5 replaces the words with the MD5 of
 * a string's UTF-8 bytes.
 */
using UnityEngine;
using T3GameClient;

namespace ZenraLix
{
    public class DBXMLManager : Singleton<DBXMLManager>
    {
        public DbBranch RootBranch = new DbBranch();
        public ulong[] md5key;
        public int mMaxNodeCount;

        public DBXMLManager()
        {
            md5key = new ulong[2];
        }

        public void Clear()
        {
            this.RootBranch.Clear();
            md5key.Initialize();
            this.mMaxNodeCount = 0;
        }

        public bool Init(byte[] s)
        {
            if (null == s)
                return false;
            RootBranch.Clear();
            // This is a static flag on DbBranch, set before RootBranch.Serialize runs, so it
            // affects every DbBranch rather than a single instance.
            DbBranch.isInput = true;
            BitMemStream rmsg = new BitMemStream(s, s.Length);
            rmsg.Serial(ref md5key[0], 64);
            rmsg.Serial(ref md5key[1], 64);
            rmsg.Serial(ref mMaxNodeCount);
            // RootBranch has already been cleared, so this rejection leaves an empty tree.
            if (mMaxNodeCount > 90000)
            {
                Debug.LogError("mMaxNodeCount > 90000");
                return false;
            }
            RootBranch.Serialize(ref rmsg);
            return true;
        }

        public void InitMd5(byte[] s)
        {
            BitMemStream rmsg = new BitMemStream(s, 128);
            rmsg.Serial(ref md5key[0], 64);
            rmsg.Serial(ref md5key[1], 64);
        }

        public void DBMSGMd5(string dbMsg)
        {
            byte[] valueByte = System.Text.Encoding.UTF8.GetBytes(dbMsg);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            valueByte = md5.ComputeHash(valueByte);
            ulong[] t = new ulong[2];

            // i >> 3 sends hash bytes 0 to 7 into word 0 and bytes 8 to 15 into word 1. Each byte
            // is shifted in from the right, so bytes 01 02 03 04 05 06 07 08 become
            // 0x0102030405060708.
            for (int i = 0; i < valueByte.Length; i++)
            {
                t[i >> 3] <<= 8;
                t[i >> 3] += valueByte[i];
            }
            this.md5key[0] = t[0];
            this.md5key[1] = t[1];
        }

    }


}
