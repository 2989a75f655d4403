using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// Pet fostering at the preacher (the Dalrotec foster replies, all decoded as
    /// PBMagicWeaponFosterInfoResponse): the result of a foster that waits for the player to affirm
    /// it. No panel shows a pet's foster state, so it is not kept.
    /// </summary>
    public class PetFosterManager : Singleton<PetFosterManager>
    {
        // A foster result not yet affirmed; null when none waits.
        private PBMagicWeaponFosterInfoResponse mPendingFoster = null;

        /// <summary>
        /// Foster state of a pet. A pet other than the one of a waiting result drops that result.
        /// </summary>
        public void OnFosterInfoResponse(PBMagicWeaponFosterInfoResponse response)
        {
            if (response == null)
            {
                return;
            }
            if (mPendingFoster != null && mPendingFoster.magicweapon_id != response.magicweapon_id)
            {
                mPendingFoster = null;
            }
        }

        /// <summary>
        /// Result of a foster: it waits for the affirm request.
        /// </summary>
        public void OnFosterResponse(PBMagicWeaponFosterInfoResponse response)
        {
            if (response == null)
            {
                return;
            }
            mPendingFoster = response;
        }

        /// <summary>
        /// The foster was affirmed: the reply is the pet's foster state now, and nothing waits.
        /// </summary>
        public void OnFosterAffirmResponse(PBMagicWeaponFosterInfoResponse response)
        {
            if (response == null)
            {
                return;
            }
            mPendingFoster = null;
        }
    }
}
