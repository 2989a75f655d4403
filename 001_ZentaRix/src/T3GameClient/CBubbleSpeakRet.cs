namespace T3GameClient
{
    /// <summary>
    /// Result of asking an entity to speak a bubble line.
    /// </summary>
    public enum CBubbleSpeakRet
    {
        SUCCESS = 0,
        PARAM_ERROR,
        PROBABILITY_NOT_MEET,
    }
}
