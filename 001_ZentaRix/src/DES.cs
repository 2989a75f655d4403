using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encryption of the passwords saved on this device (AccountInfo, "T3SS.PWD"): DES of the UTF-8
/// text, as Base64. The key is taken from this device's id, so saved passwords are of no use on
/// another device. Text that does not decrypt gives an empty password.
/// </summary>
public static class DES
{
    private static byte[] DeviceKey()
    {
        byte[] hash;
        using (MD5 md5 = MD5.Create())
        {
            hash = md5.ComputeHash(Encoding.UTF8.GetBytes(DeviceInfo.GetMacAddress() ?? string.Empty));
        }
        byte[] key = new byte[8];
        Array.Copy(hash, key, 8);
        return key;
    }

    public static string EncryptDES(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        using (System.Security.Cryptography.DES des = System.Security.Cryptography.DES.Create())
        {
            byte[] key = DeviceKey();
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (ICryptoTransform enc = des.CreateEncryptor(key, key))
            {
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }
    }

    public static string DecryptDES(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        try
        {
            using (System.Security.Cryptography.DES des = System.Security.Cryptography.DES.Create())
            {
                byte[] key = DeviceKey();
                byte[] data = Convert.FromBase64String(text);
                using (ICryptoTransform dec = des.CreateDecryptor(key, key))
                {
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
                }
            }
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
}
