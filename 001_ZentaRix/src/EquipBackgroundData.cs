/// <summary>
/// Carries an equipment operation type, upgrade by default, and an untyped show parameter.
/// </summary>
public class EquipBackgroundData
{
	internal EquipOperateType m_OperateType = EquipOperateType.EOT_Upgrade;

	public object m_ShowParam;
}
