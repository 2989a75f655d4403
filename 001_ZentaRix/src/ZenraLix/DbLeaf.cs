/*
 * Describes one leaf of the data tree: its name, bank, repeat count and a numeric type code. Init
 * turns a type string into that code, and Serialize moves the fields through a BitMemStream in a
 * fixed order.
 */
using System;
using T3GameClient;
using UnityEngine;
namespace ZenraLix
{
    [Serializable]
    public class DbLeaf
    {
        public DbLeaf(string name)
        {
            mName = name;
        }
        public DbLeaf() { }
        /// <summary>
        /// Type codes: I/U plus a bit width from 1 to 64 give the width itself; S plus a width give
        /// the width plus 64, so "S16" gives 80; "TEXT" gives 129; anything else, including a width
        /// of 0, gives 0. A non-numeric suffix makes Convert.ToUInt32 throw.
        /// </summary>
        public void Init(string type)
        {
            if (type[0] == 'I' || type[0] == 'U')
            {
                uint t_intvalue;
                string t_value = type.Substring(1);
                t_intvalue = System.Convert.ToUInt32(t_value);
                if (t_intvalue >= 1 && t_intvalue <= 64)
                {
                    mType = t_intvalue;
                }
                else
                {
                    mType = 0;
                }
            }
            else if (type[0] == 'S')
            {
                uint t_intvalue;
                string t_value = type.Substring(1);
                t_intvalue = System.Convert.ToUInt32(t_value);
                if (t_intvalue >= 1 && t_intvalue <= 64)
                {
                    mType = t_intvalue + 64;
                }
                else
                {
                    mType = 0;
                }

            }
            else
            {
                int comp = type.CompareTo("TEXT");
                if (comp == 0)
                {
                    mType = 129;
                }
                else
                {
                    mType = 0;
                }

            }
        }
        /// <summary>
        /// Fields go through the stream in the order name, bank, count, type. A "-1" name is stored
        /// as empty so that it matches the empty-name lookups.
        /// </summary>
        public void Serialize(ref BitMemStream stream)
        {
            stream.Serial(ref mName);
            if (mName == "-1") mName = string.Empty;
            stream.Serial(ref mBank);
            stream.Serial(ref mCount);
            stream.Serial(ref mType);
        }
        public string mName = "-1";
        /// <summary>
        /// By default the bank is BankCount, which is outside the range MapNodeByBank accepts.
        /// </summary>
        public uint mBank = (uint)TDBBank.BankCount;
        public int mCount;
        public uint mType;
    }
}
