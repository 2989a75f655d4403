namespace ZentaRix
{
    /// <summary>
    /// How a property line (PBProperties.funcMode) changes its property, as CEquipUpgradeTipsPanel
    /// names the modes of FunctionAttrHelper.CFunctionAttr: ADDD and ADDP show the raw value, the
    /// percent modes a ratio.
    /// </summary>
    public enum PBFuncModifyType
    {
        PropertyFunc_ADDD = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_BASE,
        PropertyFunc_ADDP = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_BASE,
        PropertyFunc_PERCENT = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_RATIO,
        PropertyFunc_PERCENTADDD = FunctionAttrHelper.CFunctionAttr.FU_TYPE_ADD_EXTRA_RATIO,
    }
}
