/*
 * Declares a test service interface, a string callback delegate and four small structs. The
 * structs hold public fields only, with no constructors or checks, so a default instance has null
 * strings and zero numbers.
 */
namespace T3GameClient
{
    public interface ISampleService
    {
        void TestPrime(uint msgId, string msgInfo, uint value);
    }

    public delegate void OnStringOk(string str);

    internal struct RewarBoxItem
    {
        public string m_ItemStr;
        public uint m_sheetId;
        public int m_Count;
    }

    public struct RunePro
    {
        public string ProName;
        public int ProValue;
    }

    public struct SCustom
    {
        public short Key;
        public short Ctrl;
        public short Alt;
        public short Shift;
    }

    internal struct XiuxianRequestItem
    {
        public string sheetName;
        public int count;
    }
}
