namespace Common
{
    /// <summary>
    /// Quality as a sheet gives it: ECategory holds the Quality numbers.
    /// </summary>
    public static class Quality_Sheet
    {
        public enum ECategory
        {
            Unknown = Quality.Unknown,
            White = Quality.White,
            Green = Quality.Green,
            Blue = Quality.Blue,
            Purple = Quality.Purple,
            Orange = Quality.Orange,
            Shen = Quality.Shen,
            Sheng = Quality.Sheng,
        }
    }
}
