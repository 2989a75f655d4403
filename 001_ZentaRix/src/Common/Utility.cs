using System;
using System.Text;
using System.Xml;
using UnityEngine;
using BellaZo;
using T3GameClient;

namespace Common
{
    /// <summary>
    /// Client helpers shared by panels and managers (callers also name it ClientCommon): logging,
    /// rich-text colouring, asset-name wildcards, the server clock and small XML readers.
    /// </summary>
    public class Utility
    {
        private static StringBuilder mTmpBuilder = new StringBuilder();

        /// <summary>
        /// Server time (seconds) from the last pong, and the local clock when it arrived.
        /// </summary>
        private static uint mServerTime = 0;
        private static DateTime mServerTimeSetAt = DateTime.UtcNow;

        public static void Log(string message)
        {
            Debug.Log(message);
        }

        public static void ClientMessageBox(string message)
        {
            Debug.LogError(message);
        }

        public static void ReleaseUnusedAssets()
        {
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }

        public static void SetServerCurTime(uint time)
        {
            mServerTime = time;
            mServerTimeSetAt = DateTime.UtcNow;
        }

        /// <summary>
        /// The last server time plus the whole seconds passed locally since it arrived.
        /// </summary>
        public static uint GetServerCurTime()
        {
            double passed = (DateTime.UtcNow - mServerTimeSetAt).TotalSeconds;
            if (passed < 0)
            {
                passed = 0;
            }
            return mServerTime + (uint)passed;
        }

        /// <summary>
        /// Lower-case hex MD5 of the UTF-8 bytes of the text.
        /// </summary>
        public static string MakeMD5(string text)
        {
            byte[] hash;
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
            }
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// A byte count as B, KB, MB or GB with two decimals above bytes, e.g. 1536 gives "1.50KB".
        /// </summary>
        public static string ConvertByteSize2String(ulong size)
        {
            if (size < 1024UL)
            {
                return size + "B";
            }
            if (size < 1024UL * 1024UL)
            {
                return (size / 1024.0).ToString("F2") + "KB";
            }
            if (size < 1024UL * 1024UL * 1024UL)
            {
                return (size / (1024.0 * 1024.0)).ToString("F2") + "MB";
            }
            return (size / (1024.0 * 1024.0 * 1024.0)).ToString("F2") + "GB";
        }

        /// <summary>
        /// Values of ten thousand and more are shown in units of ten thousand (myriad), keeping
        /// the whole part only; smaller values are shown as they are.
        /// </summary>
        public static string GetMoneyValueToMyriad(long value)
        {
            if (value < 10000)
            {
                return value.ToString();
            }
            return (value / 10000).ToString() + "万";
        }

        /// <summary>
        /// Wraps the text in the rich-text style of the quality, as item names are coloured.
        /// </summary>
        public static void DrawStrWithColor(ref string text, Quality_Sheet.ECategory quality)
        {
            DrawStrWithColor(ref text, (Quality)quality);
        }

        public static void DrawStrWithColor(ref string text, Quality quality)
        {
            string style;
            switch (quality)
            {
                case Quality.White:
                    style = "SClassWhite";
                    break;
                case Quality.Green:
                    style = "SClassGreen";
                    break;
                case Quality.Blue:
                    style = "SClassBlue";
                    break;
                case Quality.Purple:
                    style = "SClassPurple";
                    break;
                case Quality.Orange:
                case Quality.Shen:
                case Quality.Sheng:
                    style = "SClassOrange";
                    break;
                default:
                    return;
            }
            mTmpBuilder.Length = 0;
            mTmpBuilder.AppendFormat("<S={0}>{1}</S>", style, text);
            text = mTmpBuilder.ToString();
        }

        /// <summary>
        /// A disabled text is shown in the lacking (red) style; an enabled one is left as it is.
        /// </summary>
        public static void DrawStrWithEnable(ref string text, bool enable)
        {
            if (enable)
            {
                return;
            }
            mTmpBuilder.Length = 0;
            mTmpBuilder.AppendFormat("<S=SLackRed>{0}</S>", text);
            text = mTmpBuilder.ToString();
        }

        public static Color GetFontColor(TItemClass itemClass)
        {
            switch (itemClass)
            {
                case TItemClass.Green:
                    return PkgSetting.ClassGreen;
                case TItemClass.Blue:
                    return PkgSetting.ClassBlue;
                case TItemClass.Purple:
                    return PkgSetting.ClassPurple;
                case TItemClass.Orange:
                case TItemClass.Shen:
                case TItemClass.Sheng:
                    return PkgSetting.ClassOrange;
            }
            return Color.white;
        }

        public static Color GetPetFontColor(TItemClass petClass)
        {
            return GetFontColor(petClass);
        }

        /// <summary>
        /// Alternating rows and the selection state of list items each have their own tint.
        /// </summary>
        public static void SetBgColorByType(UISprite sprite, ItemBgColorType type)
        {
            if (sprite == null)
            {
                return;
            }
            switch (type)
            {
                case ItemBgColorType.CIBT_Brown:
                    sprite.color = new Color(0.55f, 0.42f, 0.3f);
                    break;
                case ItemBgColorType.CIBT_Shallow:
                    sprite.color = new Color(0.8f, 0.7f, 0.55f);
                    break;
                case ItemBgColorType.IBCT_Selected:
                    sprite.color = new Color(1f, 0.85f, 0.4f);
                    break;
                case ItemBgColorType.IBCT_Blue:
                    sprite.color = new Color(0.45f, 0.65f, 1f);
                    break;
                case ItemBgColorType.IBCT_Yellow:
                    sprite.color = new Color(1f, 0.92f, 0.3f);
                    break;
                default:
                    sprite.color = Color.white;
                    break;
            }
        }

        /// <summary>
        /// Short names used in asset file names: the sex as "M"/"F", the role by its initials.
        /// </summary>
        public static string FromSexEnumToSexSimpleName(ESex sex)
        {
            switch (sex)
            {
                case ESex.Male:
                    return "M";
                case ESex.Female:
                    return "F";
            }
            return string.Empty;
        }

        public static string FromRoleEnumToRoleSimpleName(ERole role)
        {
            switch (role)
            {
                case ERole.TianMen:
                    return "TM";
                case ERole.BaiCao:
                    return "BC";
                case ERole.MiaoYin:
                    return "MY";
                case ERole.LingYun:
                    return "LY";
                case ERole.DianCang:
                    return "DC";
                case ERole.QiXia:
                    return "QX";
            }
            return string.Empty;
        }

        public static string GetAssetFileNameForWildcard(string assetName, ERole role, ESex sex)
        {
            return GetAssetFileNameForWildcard(assetName, FromRoleEnumToRoleSimpleName(role), FromSexEnumToSexSimpleName(sex));
        }

        /// <summary>
        /// "**xyz" becomes sex + role + "xyz", "*xyz" becomes sex + "xyz" and "a*xyz" becomes
        /// "a" + role + "xyz", as CharacterSpawn names its assets; other names stay as they are.
        /// </summary>
        public static string GetAssetFileNameForWildcard(string assetName, string role, string sex)
        {
            if (string.IsNullOrEmpty(assetName))
            {
                return string.Empty;
            }
            if (assetName.Length > 1 && assetName[0] == '*' && assetName[1] == '*')
            {
                return sex + role + assetName.Substring(2);
            }
            if (assetName[0] == '*')
            {
                return sex + assetName.Substring(1);
            }
            if (assetName.Length > 1 && assetName[1] == '*')
            {
                return assetName.Substring(0, 1) + role + assetName.Substring(2);
            }
            return assetName;
        }

        /// <summary>
        /// The race sheet of a role, named "&lt;role&gt;.race_stats".
        /// </summary>
        public static CharacterSheet GetSheetByRole(ERole role)
        {
            if (role <= ERole.unknown || role >= ERole.NB_ROLES)
            {
                return null;
            }
            return Singleton<SheetManager>.GetInstance().GetSheetByName(role.ToString().ToLower() + ".race_stats") as CharacterSheet;
        }

        public static string GetRoleName(ERole role)
        {
            CharacterSheet sheet = GetSheetByRole(role);
            if (sheet == null)
            {
                return string.Empty;
            }
            return sheet.mShowName;
        }

        public static string GetCurCammpStr(int campType)
        {
            return GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp" + campType);
        }

        /// <summary>
        /// Acts on the first event tag (&lt;E=id,param,...&gt;) in the text as a click on it would:
        /// the id and the non-empty parameters go to the rich-text event handler. False when the
        /// text holds no well-formed tag or no handler is set.
        /// </summary>
        public static bool parseETag(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            int start = text.IndexOf("<E=");
            if (start < 0)
            {
                return false;
            }
            int end = text.IndexOf('>', start);
            if (end < 0)
            {
                return false;
            }
            string[] fields = text.Substring(start + 3, end - start - 3).Split(',');
            int eventId;
            if (fields.Length < 1 || !int.TryParse(fields[0], out eventId))
            {
                return false;
            }
            System.Collections.Generic.List<string> param = new System.Collections.Generic.List<string>();
            for (int i = 1; i < fields.Length; i++)
            {
                if (fields[i].Length > 0)
                {
                    param.Add(fields[i]);
                }
            }
            return ExUIRichCommon.SendGameEvent(eventId, param);
        }

        public static string ParseXMLToString(XmlReader reader, string attribute)
        {
            string value = reader.GetAttribute(attribute);
            return value == null ? string.Empty : value;
        }

        /// <summary>
        /// "true" (any case) or a non-zero number reads as true; a missing attribute as false.
        /// </summary>
        public static bool ParseXMLToBoolean(XmlReader reader, string attribute)
        {
            string value = reader.GetAttribute(attribute);
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            bool result;
            if (bool.TryParse(value, out result))
            {
                return result;
            }
            int number;
            return int.TryParse(value, out number) && number != 0;
        }

        public static int ParseXMLToInt32(XmlReader reader, string attribute)
        {
            return ScriptsLoader.ParseXMLToInt32(reader.GetAttribute(attribute), 0);
        }
    }
}
