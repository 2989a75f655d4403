using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
}
