using UnityEngine;
using T3GameClient;

/// <summary>
/// Trigger volume of a teleport NPC (SimpleEntity sizes its collider from the sheet): when the
/// user's own character walks in, the server is asked to teleport it through that NPC.
/// </summary>
public class TeleportTrigger : MonoBehaviour
{
    public SimpleEntity mSplEntity = null;

    void OnTriggerEnter(Collider other)
    {
        if (mSplEntity == null || other == null)
        {
            return;
        }
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null || user.EntityIsDead() || user.GetInstance() == null)
        {
            return;
        }
        if (other.gameObject != user.GetInstance().InstanceObject)
        {
            return;
        }
        LorvoNor.MsgEntity.SendNpcTeleportRequest(mSplEntity.GetDatasetId(), mSplEntity.GetRealName());
    }
}
