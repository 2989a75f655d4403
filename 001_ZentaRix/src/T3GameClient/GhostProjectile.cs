/*
 * Clones an entity's instance object and moves it through Start, Hide, FlyToTarget, PlayAnim and
 * None, playing queued animation states in order. Init clones the object and takes the animation
 * sheet, then steps to Hide with the clone inactive. The next GoNextStatus shows it and plays the
 * first queued state. During FlyToTarget, SetPos and LookAt move it. Another GoNextStatus plays
 * the next state, and UpdateAnim plays the rest as each one ends. When the queue runs out,
 * PlayNextAnim advances the status itself, and leaving PlayAnim disposes the clone. AddAnimState
 * fills the queue.
 */
using System.Collections.Generic;
using UnityEngine;

using Common;
using BellaZo;

namespace T3GameClient
{
    public class GhostProjectile
    {
        enum EmGhostStatus
        {
            None,
            Start,
            Hide,
            FlyToTarget,
            PlayAnim,
        }
        /// <summary>
        /// Starts at Start so that the call in Init moves to Hide.
        /// </summary>
        EmGhostStatus mGhostStatus = EmGhostStatus.Start;
  
        GameObject m_GameObj = null;

        Animation m_Animation;
        /// <summary>
        /// One index runs across both phases: FlyToTarget plays the first entry and PlayAnim
        /// continues from there.
        /// </summary>
        int m_CurPlayAnimIndex = 0;
        CAnimationSheet mAnimationSheet;

        List<TAnimStateStateId> mAnimStateList = new List<TAnimStateStateId>();

        public void Init(EntityCL entity)
        {
            if (null == entity)
            {
                return;
            }

            m_GameObj = GameObject.Instantiate(entity.GetInstance().InstanceObject) as GameObject;
            if (m_GameObj != null)
            {
                m_Animation = m_GameObj.GetComponent<Animation>();
                // Rotation is reset, so the source's facing is not kept.
                m_GameObj.transform.rotation = Quaternion.identity;
            }

            mAnimationSheet = entity.GetAnimationSheet();
            GoNextStatus();
        }
        public void GoNextStatus()
        {
            switch (mGhostStatus)
            {
                case EmGhostStatus.None:
                    break;
                case EmGhostStatus.Start:
                    mGhostStatus = EmGhostStatus.Hide;
                    SetActive(false);
                    break;
                case EmGhostStatus.Hide:
                    mGhostStatus = EmGhostStatus.FlyToTarget;
                    SetActive(true);
                    // With an empty queue this falls through FlyToTarget and PlayAnim in nested
                    // calls and ends at None with the clone disposed.
                    PlayNextAnim(WrapMode.Once);
                    break;
                case EmGhostStatus.FlyToTarget:
                    mGhostStatus = EmGhostStatus.PlayAnim;
                    PlayNextAnim(WrapMode.Once);
                    break;
                case EmGhostStatus.PlayAnim:
                    mGhostStatus = EmGhostStatus.None;
                    Dispose();
                    break;
                default:
                    break;
            }
        }


        public void SetPos(Vector3 pos)
        {
            if (m_GameObj == null || mGhostStatus != EmGhostStatus.FlyToTarget)
            {
                return;
            }
            m_GameObj.transform.position = pos;
        }

        public void LookAt(Vector3 pos)
        {
            if (m_GameObj == null || mGhostStatus != EmGhostStatus.FlyToTarget)
            {
                return;
            }
            m_GameObj.transform.LookAt(pos);
        }

        public void AddAnimState(TAnimStateStateId animState)
        {
            mAnimStateList.Add(animState);
        }

        public void UpdateAnim()
        {
            // Waits until the current clip stops before playing the next one.
            if (m_Animation == null || m_Animation.isPlaying || mGhostStatus != EmGhostStatus.PlayAnim)
            {
                return;
            }
            PlayNextAnim(WrapMode.Once);
        }

        private void PlayNextAnim(WrapMode mode)
        {
            if (m_CurPlayAnimIndex >= mAnimStateList.Count)
            {
                GoNextStatus();
                return;
            }

            // The index advances before the checks, so a state with no sheet entry or clip is used
            // up without playing. In PlayAnim, UpdateAnim then moves on during the next frame
            // because nothing is playing.
            CAnimationNameSheet animationSheet = mAnimationSheet.GetAnimation(MBEHAV.EMode.NORMAL, mAnimStateList[m_CurPlayAnimIndex++]);
            if (animationSheet == null)
            {
                return;
            }

            string animationName = animationSheet.AnimaitonName;
            if (m_Animation == null || string.IsNullOrEmpty(animationName) || m_Animation[animationName] == null)
            {
                return;
            }

            m_Animation.wrapMode = mode;
            m_Animation.Play(animationName);
        }

        /// <summary>
        /// After the first call the references are null, so further calls destroy nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_GameObj != null)
            {
                GameObject.Destroy(m_GameObj);
            }
            m_GameObj = null;
            m_Animation = null;
        }

        private void SetActive(bool active)
        {
            if (m_GameObj == null || m_GameObj.activeSelf == active)
            {
                return;
            }

            m_GameObj.SetActive(active);
        }
    }
}
