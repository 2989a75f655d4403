/*
 * Declares PlayerSheet as a CharacterSheet subclass with no members of its own.
 */
namespace BellaZo
{
    class PlayerSheet : CharacterSheet
    {
    }
}
