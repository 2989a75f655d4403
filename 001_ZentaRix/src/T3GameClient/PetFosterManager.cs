using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// Pet fostering at the preacher (the Dalrotec foster replies, all decoded as
    /// PBMagicWeaponFosterInfoResponse): the foster state of the pet asked about, and the result of
    /// a foster that waits for the player to affirm it.
    /// </summary>
    public class PetFosterManager : Singleton<PetFosterManager>
    {
        // The last foster state the server told, and the pet it belongs to.
        private PBMagicWeaponFosterInfoResponse mFosterInfo = null;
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
            mFosterInfo = response;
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
            mFosterInfo = response;
            mPendingFoster = null;
        }
    }
}
