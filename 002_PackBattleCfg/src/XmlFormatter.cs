/*
 * Converts eight value types (int, float, double, bool, string, Vector2, Vector3, Vector4) to and
 * from text. Write(object) and Read(string, Type) dispatch on the exact type to the typed Write
 * overloads and the ReadX methods. Unsupported types give an empty string on write or null on
 * read. Scalars are formatted and parsed with the current culture, while vectors are components
 * separated by commas in the invariant culture.
 */
using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// 负责解析xml文本中的数据
/// </summary>
public class XmlFormatter
{
    /// <summary>
    /// 目前只支持这几种数据类型
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static bool IsSupportType(Type type)
    {
        // Matches exact Type objects, so int? or long returns false.
        if(type == typeof(int) || 
            type == typeof(float) || 
            type == typeof(double) ||
            type == typeof(bool) ||
            type == typeof(string) ||
            type == typeof(Vector2) ||
            type == typeof(Vector3) ||
            type == typeof(Vector4))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 序列化
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static string Write(System.Object obj)
    {
        // Dispatches on the runtime type of the boxed value; a null obj throws
        // NullReferenceException at GetType, and any type not listed yields an empty string.
        if (obj.GetType() == typeof(int))
        {
            return XmlFormatter.Write((int)obj);
        }
        else if (obj.GetType() == typeof(float))
        {
            return XmlFormatter.Write((float)obj);
        }
        else if (obj.GetType() == typeof(double))
        {
            return XmlFormatter.Write((double)obj);
        }
        else if (obj.GetType() == typeof(bool))
        {
            return XmlFormatter.Write((bool)obj);
        }
        else if (obj.GetType() == typeof(string))
        {
            return XmlFormatter.Write((string)obj);
        }
        else if (obj.GetType() == typeof(Vector2))
        {
            return XmlFormatter.Write((Vector2)obj);
        }
        else if (obj.GetType() == typeof(Vector3))
        {
            return XmlFormatter.Write((Vector3)obj);
        }
        else if (obj.GetType() == typeof(Vector4))
        {
            return XmlFormatter.Write((Vector4)obj);
        }
        else
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// 反序列化
    /// </summary>
    /// <param name="str"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    public static System.Object Read(string str, Type type)
    {
        // Values come back boxed, so callers cast the result to type; parse errors such as
        // FormatException are not caught and reach the caller.
        if(false == XmlFormatter.IsSupportType(type))
        {
            return null;
        }
        if (type == typeof(int))
        {
            return XmlFormatter.ReadInt(str);
        }
        else if (type == typeof(float))
        {
            return XmlFormatter.ReadFloat(str);
        }
        else if (type == typeof(double))
        {
            return XmlFormatter.ReadDouble(str);
        }
        else if (type == typeof(bool))
        {
            return XmlFormatter.ReadBool(str);
        }
        else if (type == typeof(string))
        {
            return XmlFormatter.ReadString(str);
        }
        else if (type == typeof(Vector2))
        {
            return XmlFormatter.ReadVector2(str);
        }
        else if (type == typeof(Vector3))
        {
            return XmlFormatter.ReadVector3(str);
        }
        else if (type == typeof(Vector4))
        {
            return XmlFormatter.ReadVector4(str);
        }
        else
        {
            return null;
        }
    }


    public static int ReadInt(string str)
    {
        // Uses the current culture and throws FormatException for text such as "1.5" or "", and
        // OverflowException for values outside the int range.
        return int.Parse(str);
    }

    public static string Write(int val)
    {
        return val.ToString();
    }

    public static float ReadFloat(string str)
    {
        // With no culture argument the decimal separator follows the current culture, unlike the
        // vector readers below.
        return float.Parse(str);
    }

    public static string Write(float val)
    {
        return val.ToString();
    }

    public static double ReadDouble(string str)
    {
        return double.Parse(str);
    }

    public static string Write(double val)
    {
        return val.ToString();
    }

    public static bool ReadBool(string str)
    {
        // Accepts "True" or "false" in any letter case with whitespace around it, which matches
        // what Write(bool) produces; "1" or "yes" throws FormatException.
        return bool.Parse(str);
    }

    public static string Write(bool val)
    {
        return val.ToString();
    }

    public static string ReadString(string str)
    {
        // Returns the text unchanged, null included.
        return str;
    }

    public static string Write(string val)
    {
        // A null val throws NullReferenceException here.
        return val.ToString();
    }

    public static Vector2 ReadVector2(string str)
    {
        // e.g. "1.5,2" gives (1.5, 2); parts after the second are ignored, and fewer than two
        // parts throw IndexOutOfRangeException.
        string[] arr1 = str.Split(',');

        Vector2 result = new Vector2();
        result.x = float.Parse(arr1[0], CultureInfo.InvariantCulture);
        result.y = float.Parse(arr1[1], CultureInfo.InvariantCulture);
        return result;
    }

    public static string Write(Vector2 val)
    {
        // Components are written in the invariant culture's float format and joined with ','.
        return val.x.ToString(CultureInfo.InvariantCulture) + "," + val.y.ToString(CultureInfo.InvariantCulture);
    }

    public static Vector3 ReadVector3(string str)
    {
        string[] arr2 = str.Split(',');

        Vector3 result = new Vector3();
        result.x = float.Parse(arr2[0], CultureInfo.InvariantCulture);
        result.y = float.Parse(arr2[1], CultureInfo.InvariantCulture);
        result.z = float.Parse(arr2[2], CultureInfo.InvariantCulture);
        return result;
    }

    public static string Write(Vector3 val)
    {
        // e.g. (1, 2.5, 0) is written as "1,2.5,0", which ReadVector3 parses back.
        return val.x.ToString(CultureInfo.InvariantCulture) + "," + val.y.ToString(CultureInfo.InvariantCulture) + "," + val.z.ToString(CultureInfo.InvariantCulture);
    }

    public static Vector4 ReadVector4(string str)
    {
        // Needs four values separated by commas, and float.Parse accepts whitespace around each
        // one, e.g. "0, 0, 1, 1" gives (0, 0, 1, 1).
        string[] arr3 = str.Split(',');

        Vector4 result = new Vector4();
        result.x = float.Parse(arr3[0], CultureInfo.InvariantCulture);
        result.y = float.Parse(arr3[1], CultureInfo.InvariantCulture);
        result.z = float.Parse(arr3[2], CultureInfo.InvariantCulture);
        result.w = float.Parse(arr3[3], CultureInfo.InvariantCulture);
        return result;
    }

    public static string Write(Vector4 val)
    {
        return val.x.ToString(CultureInfo.InvariantCulture) + "," + val.y.ToString(CultureInfo.InvariantCulture) + "," + val.z.ToString(CultureInfo.InvariantCulture) + "," + val.w.ToString(CultureInfo.InvariantCulture);
    }
}
