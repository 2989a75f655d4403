namespace Common
{
    /// <summary>
    /// Quality as a sheet gives it: ECategory holds the Quality numbers.
    /// </summary>
    public static class Quality_Sheet
    {
        public enum ECategory
        {
            Unknown = (int)Quality.Unknown,
            White = (int)Quality.White,
            Green = (int)Quality.Green,
            Blue = (int)Quality.Blue,
            Purple = (int)Quality.Purple,
            Orange = (int)Quality.Orange,
            Shen = (int)Quality.Shen,
            Sheng = (int)Quality.Sheng,
        }
    }
}
