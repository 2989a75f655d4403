using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

namespace Assets.Scripts.Logic.Utility
{
    /// <summary>
    /// Reads settings and config objects from XML text and writes objects back to XML text with
    /// the framework's XmlSerializer. Reading gives the type's default (null for classes) when the
    /// text is empty or does not parse, so loaders can keep what they had.
    /// </summary>
    public class GenericXmlSerializer
    {
        public static T ReadFromXmlString<T>(string xmlText)
        {
            if (string.IsNullOrEmpty(xmlText))
            {
                return default(T);
            }
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StringReader reader = new StringReader(xmlText))
                {
                    return (T)serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Debug.LogWarning("xml read failed for " + typeof(T).Name + ": " + ex.Message);
                return default(T);
            }
        }

        public static string WriteToXmlString(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            StringBuilder sb = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { Indent = true }))
            {
                serializer.Serialize(writer, obj);
            }
            return sb.ToString();
        }
    }
}
