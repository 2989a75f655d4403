using UnityEngine;
using Common;
using BellaZo;

namespace T3GameClient
{
    /// <summary>
    /// A pet following its master, the player in slot mPlayerSlot.
    /// </summary>
    public class PetEntity : CharacterEntity
    {
        public byte mPlayerSlot = 255;

        public PetEntity()
        {
        }

        public override EntityType GetEntityType()
        {
            return EntityType.Pet;
        }
    }
}
