using ProtoBuf;

namespace ZentaRix
{
}
