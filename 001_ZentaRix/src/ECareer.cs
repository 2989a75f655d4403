/// <summary>
/// A player's career (occupation) as the guild member list names the Common.ERole numbers.
/// </summary>
public enum ECareer
{
    Career_TianMen = (int)Common.ERole.TianMen,
    Career_BaiCao = (int)Common.ERole.BaiCao,
    Career_MiaoYin = (int)Common.ERole.MiaoYin,
    Career_LingYun = (int)Common.ERole.LingYun,
    Career_DianCang = (int)Common.ERole.DianCang,
}
