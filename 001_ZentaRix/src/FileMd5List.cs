using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The MD5 of each packaged file (fileinfo_android): one File element per file, with its path and
/// MD5 as attributes.
/// </summary>
[XmlRoot("FileMd5List")]
public class FileMd5List
{
    [XmlElement("File")]
    public List<FileMd5> Files = new List<FileMd5>();

    public class FileMd5
    {
        [XmlAttribute("path")]
        public string Path;
        [XmlAttribute("md5")]
        public string Md5;
    }
}
