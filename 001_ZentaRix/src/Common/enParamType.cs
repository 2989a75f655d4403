/*
 * Marks a parameter as a key (1) or a value (2).
 */
namespace Common
{
    public enum enParamType
    {
        enKey = 1,   //key
        enValue = 2,  //value
    }
}
