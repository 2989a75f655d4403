/// <summary>
/// How a property line changes its property (funcMode), as CEquipUpgradeExPanel names the modes of
/// FunctionAttrHelper.CFunctionAttr: the value modes show the raw value, the percent modes a ratio.
/// </summary>
public enum FuncMode
{
    FM_VALADD = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE,
    FM_VALPERCENT = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE,
    FM_PERCENTADD = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO,
    FM_PERCENTPERCENT = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO,
}
