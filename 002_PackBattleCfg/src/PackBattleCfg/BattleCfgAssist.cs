/*
 * Shared helpers for the config classes. Parsers turn XML text into int, bool and float with a
 * caller-given fallback, one method looks up a child element's value attribute, and binary writers
 * append to a FileStream and add the bytes written to a running length. Two further helpers
 * collect file paths under a directory tree and turn backslashes into forward slashes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;

namespace PackBattleCfg
{
    public class BattleCfgAssist
    {
        /// <summary>
        /// 根据得到的字符串解析数据
        /// </summary>
        public static int GetIntByString(string str, int defaultValue = 0)
        {
            int tempValue = 0;
            // Null, empty or non-numeric text, and numbers outside the int range, make TryParse
            // fail, so the default is returned.
            if (!int.TryParse(str, out tempValue))
            {
                return defaultValue;
            }
            return tempValue;
        }

        /// <summary>
        /// The flag is stored as an integer: "0" gives false and any other integer such as "2" or
        /// "-1" gives true. Text such as "true" fails to parse and returns the default.
        /// </summary>
        public static bool GetBooleanByString(string str, bool defaultValue = false)
        {
            int tempValue = 0;
            if (!int.TryParse(str, out tempValue))
            {
                return defaultValue;
            }
            return (tempValue == 0) ? false : true;
        }


        public static float GetFloatByString(string str, float defaultValue = 0f)
        {
            float tempValue = 0f;
            // float.TryParse without a format provider uses the current culture, so the decimal
            // separator it expects depends on the machine.
            if (!float.TryParse(str, out tempValue))
            {
                return defaultValue;
            }
            return tempValue;
        }


        /// <summary>
        /// Returns null when the node is null or the path selects no element. An element without a
        /// value attribute yields an empty string, which the parsers then turn into their defaults.
        /// </summary>
        public static string GetXmlNodeValueFormParent(XmlNode node, string subxmlNodePath)
        {
            if (node == null)
            {
                return null;
            }

            XmlElement element = node.SelectSingleNode(subxmlNodePath) as XmlElement;

            if (element == null)
            {
                return null;
            }
            return element.GetAttribute("value");
        }



        public static void WriteInt(FileStream ms, int val, ref int length)
        {
            if (ms == null)
            {
                return;
            }
            // BitConverter uses the machine's byte order, and an int always takes 4 bytes.
            byte[] tempBytes = System.BitConverter.GetBytes(val);
            ms.Write(tempBytes, 0, tempBytes.Length);
            length += tempBytes.Length;
        }


        public static void WriteFloat(FileStream ms, float val, ref int length)
        {
            if (ms == null)
            {
                return;
            }
            // Floats are widened to double, so every float field takes 8 bytes in the output, not
            // 4.
            System.Double tempDouble = val;
            byte[] tempBytes = System.BitConverter.GetBytes(tempDouble);
            ms.Write(tempBytes, 0, tempBytes.Length);
            length += tempBytes.Length;
        }


        public static void WriteBoolean(FileStream ms, bool val, ref int length)
        {
            if (ms == null)
            {
                return;
            }

            byte[] tempBytes = System.BitConverter.GetBytes(val);
            ms.Write(tempBytes, 0, tempBytes.Length);
            length += tempBytes.Length;
        }


        public static void WriteString(FileStream ms, string val, ref int length)
        {
            if (ms == null)
            {
                return;
            }

            byte[] tempBytes = null;

            // Null and empty both become a single 4-byte zero length. Otherwise the prefix is the
            // UTF-8 byte count, not the character count: "ab" writes 4 + 2 = 6 bytes.
            if (string.IsNullOrEmpty(val))
            {
                WriteInt(ms, 0, ref length);
            }
            else
            {
                tempBytes = System.Text.Encoding.UTF8.GetBytes(val);
                WriteInt(ms, tempBytes.Length, ref length);
                ms.Write(tempBytes, 0, tempBytes.Length);
                length += tempBytes.Length;
            }
        }

        public static void GetAllFilesByRecursion(ref List<string> filesList, string dirPath)
        {
            if (filesList == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(dirPath))
            {
                return;
            }

            // The files of a directory are added before those of its subdirectories, so the list
            // comes out depth-first.
            string[] files = Directory.GetFiles(dirPath);
            for (int index = 0; index < files.Length; ++index)
            {
                filesList.Add(files[index]);
            }

            string[] dirPathArr = Directory.GetDirectories(dirPath);
            for (int index = 0; index < dirPathArr.Length; ++index)
            {
                GetAllFilesByRecursion(ref filesList, dirPathArr[index]);
            }

        }


        public static void ChangeRightXieToLeftXie(ref string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            path = path.Replace("\\", "/");
        }
    }
}
