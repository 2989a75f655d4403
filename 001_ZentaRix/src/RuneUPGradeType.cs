/// <summary>
/// Values a rune upgrade query sends in place of a rune index and a bag type when it asks the cost
/// of merging all white and green runes at once. Nothing gives their numbers; they run from 0.
/// </summary>
public enum RuneUPGradeType
{
    AUTO,
    ONE_GREEN,
}
