namespace BattleModule
{
    /// <summary>
    /// Computed measures of an area of effect; their meaning depends on the area type (for the
    /// sector: half diagonal, range, half width, and the angle in radians twice).
    /// </summary>
    public struct AOEInfo
    {
        public float _Other01;
        public float _Other02;
        public float _Other03;
        public float _Other04;
        public float _Other05;
    }
}
