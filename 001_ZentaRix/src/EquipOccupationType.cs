/// <summary>
/// Occupation filter of the equipment atlas: the player's own, all, or one school.
/// </summary>
public enum EquipOccupationType
{
    EOT_MyOccupation,
    EOT_AllOccupation,
    EOT_TianMen,
    EOT_BaiCao,
    EOT_MiaoYin,
    EOT_LingYun,
    EOT_DianCang,
    EOT_QiXia,
}
