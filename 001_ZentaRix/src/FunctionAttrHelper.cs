/// <summary>
/// How an item property line changes its property (the funcMode of PBProperties): the fixed-amount
/// modes 1 and 2 show the raw value, the ratio modes 3 and 4 a percentage stored in hundredths
/// (250 is 2.5%).
/// </summary>
public static class FunctionAttrHelper
{
    public static class CFunctionAttr
    {
        public const int FU_TYPE_ADD_BASE = 1;
        public const int FU_TYPE_ADD_EXTRA_BASE = 2;
        public const int FU_TYPE_ADD_RATIO = 3;
        public const int FU_TYPE_ADD_EXTRA_RATIO = 4;
    }
}
