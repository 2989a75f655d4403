/*
 * Monster kinds 0 and 1, with Normal aliasing Herbivore, plus a two-value WildType.
 */
namespace Common
{
    public enum TMonsterType 
    {
        Herbivore,      //食草
        Predator,       //食肉
        Unkonwn,
        Normal = Herbivore,
    }

    public enum WildType 
    {
        Normal,
        HighLevel
    }
}
