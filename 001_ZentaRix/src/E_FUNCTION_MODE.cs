/// <summary>
/// How a property line changes its property (funcMode), as CEquipUpgradePanel names the modes of
/// FunctionAttrHelper.CFunctionAttr: the value modes show the raw value, the ratio modes a ratio.
/// </summary>
public enum E_FUNCTION_MODE
{
    enFM_PLUS_VALUE = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE,
    enFM_ADD_VALUE = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE,
    enFM_PLUS_RATIO = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO,
    enFM_ADD_RATIO = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO,
}
