/*
 * Static helpers for battle data. They parse colon-separated config strings into numbers, vectors
 * and arrays, and read length-prefixed values from a byte buffer while advancing a shared offset.
 * They also provide distance and comparison math on the XZ plane. Read methods must be called in
 * the order the buffer was written, because each one moves parseIndex past what it read.
 */
using System;
using System.Text;
using UnityEngine;
using T3GameClient;


namespace BattleModule
{
    public class BattleAsset
    {
        public BattleAsset()
        { }

        /// <summary>
        /// Returns the default only when the text isn't an integer. Null also gives the default.
        /// </summary>
        public static int GetIntByString(string str, int defaultValue)
        {
            int retValue = 0;
            if(!int.TryParse(str, out retValue))
            {
                return defaultValue;
            }
            return retValue;
        }

        /// <summary>
        /// Any nonzero integer counts as true: "2" gives true and "0" gives false. "true" gives the
        /// default, because it isn't an integer.
        /// </summary>
        public static bool GetBooleanByString(string str, bool defaultValue)
        {
            int retValue = 0;
            if(!int.TryParse(str, out retValue))
            {
                return defaultValue;
            }
            return retValue != 0;
        }

        public static float GetFloatByString(string str, float defaultValue)
        {
            float retValue = 0.0f;
            if(!float.TryParse(str, out retValue))
            {
                return defaultValue;
            }
            return retValue;
        }

        /// <summary>
        /// Fields are split on ':' and any missing field keeps the default: "1.5:2" with default
        /// (0,0,9) gives (1.5,2,9). A field that is present but unparsable becomes 0, because
        /// TryParse writes 0 on failure.
        /// </summary>
        public static Vector3 GetVector3ByString(string str, Vector3 defaultValue)
        {
            if(string.IsNullOrEmpty(str))
            {
                return defaultValue;
            }
            string[] strArr = str.Split(':');
            float fX = defaultValue.x;
            float fY = defaultValue.y;
            float fZ = defaultValue.z;
            float.TryParse(strArr[0], out fX);
            if(strArr.Length > 1)
                float.TryParse(strArr[1], out fY);
            if(strArr.Length > 2)
                float.TryParse(strArr[2], out fZ);
            defaultValue.Set(fX, fY, fZ);
            return defaultValue;
        }

        /// <summary>
        /// Unparsable or empty fields become 0, so "3::5" gives {3,0,5}.
        /// </summary>
        public static int[] GetIntArr(string str)
        {
            if(string.IsNullOrEmpty(str))
                return null;
            string[] strArr = str.Split(':');
            int[] intArr = new int[strArr.Length];
            for (int i = 0; i < strArr.Length; i++ )
            {
                int.TryParse(strArr[i], out intArr[i]);
            }
            return intArr;
        }

        public static float[] GetFloatArr(string str)
        {
            if(string.IsNullOrEmpty(str))
                return null;
            string[] strArr = str.Split(':');
            float[] floatArr = new float[strArr.Length];
            for (int i = 0; i < strArr.Length; i++ )
            {
                float.TryParse(strArr[i], out floatArr[i]);
            }
            return floatArr;
        }

        public static string[] GetStringArr(string str)
        {
            if(string.IsNullOrEmpty(str))
                return null;
            string[] strArr = str.Split(':');
            return strArr;
        }

        /// <summary>
        /// Reads a 4-byte length, then that many UTF-8 bytes. A length of 0, or a string running
        /// past the end, returns null. In the second case parseIndex has already moved past the
        /// length.
        /// </summary>
        public static string ReadString(byte[] bytes, ref int parseIndex)
        {
            if(bytes == null)
                return null;
            int nLength = ReadInt(bytes, ref parseIndex);
            if(nLength == 0)
                return null;
            if(parseIndex + nLength > bytes.Length)
                return null;
            string str = Encoding.UTF8.GetString(bytes, parseIndex, nLength);
            parseIndex += nLength;
            return str;
        }

        /// <summary>
        /// Uses BitConverter in the platform's byte order. With fewer than four bytes left it
        /// returns 0 and leaves parseIndex unchanged, so a short buffer reads as zero.
        /// </summary>
        public static int ReadInt(byte[] bytes, ref int parseIndex)
        {
            if(bytes == null || parseIndex + sizeof(int) > bytes.Length)
                return 0;
            int nRet = BitConverter.ToInt32(bytes, parseIndex);
            parseIndex += sizeof(int);
            return nRet;
        }

        public static bool ReadBoolean(byte[] bytes, ref int parseIndex)
        {
            if(bytes == null || parseIndex + sizeof(bool) > bytes.Length)
                return false;
            bool bRet = BitConverter.ToBoolean(bytes, parseIndex);
            parseIndex += 1;
            return bRet;
        }

        /// <summary>
        /// Values are stored as 8-byte doubles and narrowed to float, and the index moves by eight.
        /// </summary>
        public static float ReadFloat(byte[] bytes, ref int parseIndex)
        {
            if(bytes == null || parseIndex + sizeof(double) > bytes.Length)
                return 0;
            double fRet = BitConverter.ToDouble(bytes, parseIndex);
            parseIndex += sizeof(double);
            return (float)fRet;
        }

        public static bool IfContainByInt(int val, int[] valArr)
        {
            if(valArr == null)
                return false;
            for(int i = 0; i < valArr.Length; i++)
            {
                if(val == valArr[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the larger of the X and Z gaps, ignoring Y: positions (0,0,0) and (3,5,4) give
        /// 4.
        /// </summary>
        public static float GetDistanceProx(CharacterEntity target1, CharacterEntity target2)
        {
            if(target1 == null || target2 == null)
                return 0.0f;
            Vector3 pos1 = target1.GetPosition();
            Vector3 pos2 = target2.GetPosition();
            return Mathf.Max(Mathf.Abs(pos1.x - pos2.x), Mathf.Abs(pos1.z - pos2.z));
        }

        public static float GetDistance(Vector3 pos1, Vector3 pos2)
        {
            pos1.y = 0.0f;
            pos2.y = 0.0f;
            return Vector3.Distance(pos1, pos2);
        }

        public static float GetDistanceSquare(Vector3 pos1, Vector3 pos2)
        {
            return (pos1.x - pos2.x) * (pos1.x - pos2.x)
                 + (pos1.z - pos2.z) * (pos1.z - pos2.z);
        }

        /// <summary>
        /// Two-dimensional cross product on X and Z, whose sign tells which side of v1 the vector
        /// v2 lies on: (1,0,0) with (0,0,1) gives 1.
        /// </summary>
        public static float CrossVector3ByXZ(Vector3 v1, Vector3 v2)
        {
            return v1.x * v2.z - v1.z * v2.x;
        }

        /// <summary>
        /// Only the part before the first '.' is parsed, so "12.5" gives 12 and "abc.1" gives 0.
        /// </summary>
        public static int GetStringID(string str)
        {
            if(string.IsNullOrEmpty(str))
                return 0;
            string[] strArr = str.Split('.');
            if(strArr == null || strArr.Length == 0)
                return 0;
            int val = 0;
            int.TryParse(strArr[0], out val);
            return val;
        }

        public static bool IfValueApproximate(float a, float b)
        {
            if(Mathf.Abs(a - b) <= 0.001f)
                return true;
            return false;
        }

        /// <summary>
        /// Compares only X and Z, each within 0.001.
        /// </summary>
        public static bool IfValueApproximate(Vector3 a, Vector3 b)
        {
            if(Mathf.Abs(a.x - b.x) > 0.001f ||
               Mathf.Abs(a.z - b.z) > 0.001f)
            {
                return false;
            }
            return true;
        }
    }
}
