/*
 * Drives the player's automatic collection of one material NPC. On entry it selects the target,
 * records its slot and starts a walk toward it through AIController. Each frame UserAIManager
 * calls Judge and then UpdateAI, and TrigerEvent passes in collect start, progress and finish
 * events, which ChangeStatus turns into state changes. Judge gives up if the player stands still
 * too long before collecting, walks to the target again after a finish or a stalled start, and
 * clears m_Valid when the player or target is no longer usable. Once m_Valid is false, the next
 * UpdateAI asks the manager to switch to no AI.
 */
using UnityEngine;
using Common;
using T3GameClient;
using BellaZo;

public class CCollectionAI : CUserAIBase
{
    /// <summary>
    /// States of one collection attempt. None covers walking to the target, or waiting there,
    /// before any collect event has arrived.
    /// </summary>
    private enum EmCollectStatus
    {
        None,
        CollectStart,
        Collecting,
        ReCollect,
        ColectFinish,
    }

    /// <summary>
    /// Seconds the player may stay in place in state None before the AI gives up.
    /// </summary>
    private const float c_time_out = 2f;

    /// <summary>
    /// Entity slot of the target material, so the target is looked up again through EntityManager
    /// instead of keeping the entity object.
    /// </summary>
    private byte mSlot;

    /// <summary>
    /// Deadline in Time.time seconds, read according to m_Status: the stillness timeout in None,
    /// the restart delay in CollectStart, and the wait before the next pick in ColectFinish. In
    /// None, zero means no deadline has been armed yet.
    /// </summary>
    private float m_fTime;
    /// <summary>
    /// Result of the quest IsCanPick check, kept so that TryToCollect runs the check again before
    /// each repeat pick.
    /// </summary>
    private bool m_bNeedAdjustCollectRequest = false;
    /// <summary>
    /// Player position from the previous judge in state None, with z set to zero. Vector3.zero
    /// means no position has been sampled yet.
    /// </summary>
    private Vector3 m_LastPos;
    private EmCollectStatus m_Status;

    public CCollectionAI(EmUserAiType aiType)
        : base(aiType)
    {

    }

    public override void EnterAI(object obj)
    {
        // Start out valid, then clear the flag on any failed precondition so that UpdateAI
        // switches this AI off.
        m_Valid = true;
        NPCEntity mat = obj as NPCEntity;
        if (mat == null)
        {
            m_Valid = false;
            return;
        }
        UserEntity user_entity = EntityManager.GetInstance().GetUserEntity();
        if (user_entity == null)
        {
            m_Valid = false;
            return;
        }

        // Go on only if the material can be collected right now or is already a collection entity.
        if (BattlefieldManager.GetInstance().TryCollectMaterialEntity(mat) || mat.IsCollection())
        {
            BattlefieldManager.GetInstance().MatEntity = mat;

            if (mat != null)
            {
                mSlot = mat.GetSlot();
                user_entity.Selection = mSlot;

                m_bNeedAdjustCollectRequest = QuestMgrEx.GetInstance().IsCanPick(mat);

                // The status already defaults to None, so on first entry this does nothing. On
                // re-entry in None it also returns early, and the previous position sample and
                // deadline are kept.
                ChangeStatus(EmCollectStatus.None);

                // Start walking to the material. UpdateAI does nothing while MoveToType is
                // PickMaterial.
                AIController.GetInstance().MoveToPickMaterial(mat.GetPosition(), 1f);
            }

            return;
        }

        m_Valid = false;
    }

    public override void ReEnterAI(object obj)
    {
        // Entering again with the same AI type runs the full entry, so the new material becomes
        // the target.
        EnterAI(obj);
    }

    public override void UpdateAI()
    {
        // The flag can be cleared by EnterAI, Judge or an event. This branch ends the AI by
        // asking, through the handler, for a switch to None.
        if (m_Valid == false)
        {
            ChangeAI(EmUserAiType.None, null);
            return;
        }

        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        //在移动过程中不进行处理
        if (AIController.GetInstance().MoveToType == TMoveToWorkType.PickMaterial)
        {
            return;
        }
    }

    public override void TrigerEvent(EmUserTriggerEvent eve)
    {
        switch (eve)
        {
            // Moving by hand, finishing a mission or entering combat cancels the collection. The
            // AI is removed on the next UpdateAI.
            case EmUserTriggerEvent.UserMoveSelf:
            case EmUserTriggerEvent.MissionFinish:
            case EmUserTriggerEvent.EnterCombatMode:
                m_Valid = false;
                break;
            case EmUserTriggerEvent.CollectStart:
                ChangeStatus(EmCollectStatus.CollectStart);
                break;
            case EmUserTriggerEvent.Collecting:
                ChangeStatus(EmCollectStatus.Collecting);
                break;
            case EmUserTriggerEvent.CollectFinish:
                ChangeStatus(EmCollectStatus.ColectFinish);
                break;
        }
    }

    public override void Judge()
    {
        if (m_Valid == false)
        {
            return;
        }

        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            m_Valid = false;
            return;
        }

        switch (m_Status)
        {
            case EmCollectStatus.None:
                {
                    // Stillness check on x and y only. Example: the first judge in which the
                    // player has moved 0.001 or less sets the deadline to now plus 2; if the
                    // player is still in place more than 2 seconds later, the AI becomes invalid.
                    // Any larger movement resets the deadline to zero.
                    Vector3 oldPos = m_LastPos;
                    m_LastPos = userEntity.GetPosition();
                    m_LastPos.z = 0;
                    // The first sample after a reset has no earlier position to compare with.
                    if (oldPos != Vector3.zero)
                    {
                        float dist = Vector2.Distance(oldPos, m_LastPos);
                        if (dist <= 0.001f)
                        {
                            if (m_fTime == 0)
                            {
                                m_fTime = Time.time + c_time_out;
                            }
                            else
                            {
                                if (Time.time > m_fTime)
                                {
                                    m_Valid = false;
                                    return;
                                }
                            }

                        }
                        else
                        {
                            m_fTime = 0;
                        }
                    }
                }
                break;
            case EmCollectStatus.CollectStart:
                // No Collecting event came before the restart delay ran out, so try to collect
                // again.
                if (Time.time > m_fTime)
                {
                    ChangeStatus(EmCollectStatus.ReCollect);
                }
                break;
            case EmCollectStatus.ReCollect:
                // TryToCollect either invalidates the AI or walks to the target again. The status
                // stays ReCollect, so this repeats on every judge until an event changes it.
                TryToCollect();
                return;
            case EmCollectStatus.ColectFinish:
                // After a finish, wait for the StartCollectTime delay and then go for the next
                // pick.
                if (Time.time > m_fTime)
                {
                    TryToCollect();
                    return;
                }
                break;
            case EmCollectStatus.Collecting:
                // While collecting, the target check below is skipped.
                return;
        }

        // The remaining states end with a lighter check that the target still exists, is alive and
        // can be collected.
        NPCEntity mat = EntityManager.GetInstance().GetEntity(mSlot) as NPCEntity;
        if (!UserAIManager.SimpleJudgeIfNpcCanCollect(mat))
        {
            m_Valid = false;
            return;
        }
    }

    /// <summary>
    /// Runs the full check, including the loot item counts in IfNpcCanCollect, then the quest pick
    /// check, and then sets the battlefield material and walks to it again.
    /// </summary>
    private void TryToCollect()
    {
        NPCEntity mat = EntityManager.GetInstance().GetEntity(mSlot) as NPCEntity;
        bool bResult = UserAIManager.IfNpcCanCollect(mat);
        if (!bResult)
        {
            m_Valid = false;
            return;
        }

        if (m_bNeedAdjustCollectRequest)
        {
            m_bNeedAdjustCollectRequest = QuestMgrEx.GetInstance().IsCanPick(mat);
            if (!m_bNeedAdjustCollectRequest)
            {
                // Once quest picking no longer applies, post the talk button effect event with
                // false and end the AI.
                ClientEvent eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GETalkBtnEffectShowFlag);
                if (eve != null)
                {
                    eve.AddParameter(false);
                }

                m_Valid = false;
                return;
            }
        }

        BattlefieldManager.GetInstance().MatEntity = mat;
        AIController.GetInstance().MoveToPickMaterial(mat.GetPosition(), 1f);


    }

    private void ChangeStatus(EmCollectStatus status)
    {
        // Entry actions run only on a real change, so repeated events such as Collecting do not
        // restart timers.
        if (m_Status == status)
        {
            return;
        }

        m_Status = status;

        switch (m_Status)
        {
            case EmCollectStatus.None:
                // Clearing the last position makes the next judge in None take a fresh first
                // sample.
                m_LastPos = Vector3.zero;
                m_fTime = 0f;
                break;
            case EmCollectStatus.CollectStart:
                // Arm the restart deadline. If no Collecting event arrives before it, Judge moves
                // to ReCollect.
                m_fTime = Time.time + xyjClient.Setting.ReStartCollectTime;
                break;
            case EmCollectStatus.Collecting:
                break;
            case EmCollectStatus.ReCollect:
                break;
            case EmCollectStatus.ColectFinish:
                m_fTime = Time.time + xyjClient.Setting.StartCollectTime;
                break;
        }
    }
}
