/// <summary>
/// A player's career (occupation) as the guild member list names the Common.ERole numbers.
/// </summary>
public enum ECareer
{
    Career_TianMen = Common.ERole.TianMen,
    Career_BaiCao = Common.ERole.BaiCao,
    Career_MiaoYin = Common.ERole.MiaoYin,
    Career_LingYun = Common.ERole.LingYun,
    Career_DianCang = Common.ERole.DianCang,
}
