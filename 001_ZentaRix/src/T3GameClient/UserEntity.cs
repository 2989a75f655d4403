using UnityEngine;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// The local player's own character (slot 0 of EntityManager): a player entity that the
    /// client steers itself.
    /// </summary>
    public class UserEntity : PlayerEntity
    {
        public UserEntity()
        {
        }

        public override EntityType GetEntityType()
        {
            return EntityType.User;
        }
    }
}
