/*
 * Drives a guide arrow particle parented to the player that points toward a destination in
 * single-player PvE maps. The destination comes from a path-arrow event, from the nearest
 * attackable entity, or from the map's waypoint list, rescanned once a second. Update turns the
 * arrow toward it every frame. The arrow hides once the player is within 3 meters of the
 * destination, and a reached waypoint lets the next scan advance to the following one.
 */
using Common;
using UnityEngine;

namespace T3GameClient
{
    internal class PathArrowController : MonoBehaviour
    {
        /// <summary>
        /// Set to the instance in Awake and cleared in OnDestroy.
        /// </summary>
        public static PathArrowController s_PathArrowController = null;

        private ParticleInstance footArrowParticel;
        private Vector3 dest;
        /// <summary>
        /// Countdown to the next target scan in UpdateTargetPos; PlayArrowParticle resets it to one
        /// second.
        /// </summary>
        private float m_fElapsedTime;
        private bool isShowPath;
        /// <summary>
        /// Whether the player has come within 3 meters of the current waypoint; it stays set until
        /// the waypoint index advances.
        /// </summary>
        private bool isMapPosReached;
        private const float c_re_find_target_time = 1.0f;//重新识别周围目标的时间间隔
        private const float c_disappear_dis = 3.0f;//当距离目标点3米时箭头就消失
        private Vector3 tempPos;

        private void Awake()
        {
            footArrowParticel = null;
            s_PathArrowController = this;
        }

        // Use this for initialization
        void Start()
        {
            isShowPath = false;

            // Handlers are registered in Start and removed in OnDestroy, pairing each add with a
            // remove.
            Singleton<ClientEventManager>.Instance.AddProcessFunction(GameEventID.GEPathArrowDestUpdata, UpdataDest);
            Singleton<ClientEventManager>.Instance.AddProcessFunction(GameEventID.GECanclePathArrow, CanclePathArrow); 
        }

        private void OnDestroy()
        {
            s_PathArrowController = null;
            Singleton<ClientEventManager>.Instance.RemoveProcessFunction(GameEventID.GEPathArrowDestUpdata, UpdataDest);
            Singleton<ClientEventManager>.Instance.RemoveProcessFunction(GameEventID.GECanclePathArrow, CanclePathArrow);
        }

        // Update is called once per frame
        void Update()
        {
            FBArrowUpdate();

            if (!isShowPath)
            {
                return;
            }
            if (footArrowParticel != null && footArrowParticel.InstanceObject != null)
            {
                // The destination is lowered or raised to the arrow's height, so LookAt keeps the
                // arrow level.
                dest.y = footArrowParticel.InstanceObject.transform.position.y;
                footArrowParticel.InstanceObject.transform.LookAt(dest);
            }
        }

        public void AttachFootArrowFx(CharacterEntity entity)
        {
            if (entity == null)
            {
                return;
            }
            // The arrow is parented to the entity's transform 0.2 units up with no local rotation,
            // so it moves with the player.
            footArrowParticel = Singleton<FxManager>.GetInstance().CreateParticleInstance("o_guide_arrow", Vector3.zero, 10, false, false);
            if (footArrowParticel != null)
            {
                footArrowParticel.InstanceObject.transform.parent = entity.GetInstance().GetTransform();
                footArrowParticel.InstanceObject.transform.localPosition = Vector3.up * 0.2f;
                footArrowParticel.InstanceObject.transform.localRotation = Quaternion.identity;
            }
        }

        public void DettachFootArrowFx()
        {
            if (footArrowParticel == null || footArrowParticel.InstanceObject == null)
            {
                return;
            }
            // The arrow is unparented and stopped before it goes back to FxManager; the field is
            // cleared so a later attach creates a new one.
            footArrowParticel.InstanceObject.transform.parent = null;
            footArrowParticel.Stop();
            Singleton<FxManager>.GetInstance().AddFX(footArrowParticel);
            footArrowParticel = null;
        }
        public bool GetArrowPosition(ref Vector3 pos)
        {
            pos = dest;
            return isShowPath;
        }
        private void UpdataDest(ClientEvent eve)
        {
            if (eve == null || eve.GetParametersCout() <= 0)
            {
                return;
            }

            // Without an attached arrow the event is ignored and dest is not updated.
            if (footArrowParticel == null)
            {
                return;
            }

            //如果有鼠标和W键相互作用可能会更新dest
            eve.GetParameter(ref dest, 0);

            // Outside a single-player PvE scene, an arrow shown here is hidden again on the next
            // Update while a user entity exists, and a later scan may replace dest.
            PlayArrowParticle();
        }

        private void PlayArrowParticle()
        {
            // An arrow already shown keeps playing and the scan timer is not reset.
            if (isShowPath || footArrowParticel == null)
            {
                return;
            }
            footArrowParticel.SetActive(true);
            footArrowParticel.Play();
            isShowPath = true;
            m_fElapsedTime = c_re_find_target_time;
        }

        private void CanclePathArrow(ClientEvent eve) 
        {
            HideArrowParticle();
        }

        private void HideArrowParticle()
        {
            if (!isShowPath)
            {
                return;
            }
            if (footArrowParticel != null)
            {
                footArrowParticel.Stop();
                footArrowParticel.SetActive(false);
            }

            isShowPath = false;
        }

        private void FBArrowUpdate()
        {
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity == null)
            {
                return;
            }
            // A missing user entity returns without hiding; each later failing check hides the
            // arrow and skips both the scan and the distance checks.
            ZentaRix.PBEScenePlayType curSceneType = Singleton<CMapManager>.GetInstance().CurScenePlayType;

            // 当前地图非FB副本地图则直接隐藏任务引导线
            if (curSceneType != ZentaRix.PBEScenePlayType.eSPT_SinglePvE)
            {
                HideArrowParticle();
                return;
            }
            MapBattle mapBattle = Singleton<AutoBattleManager>.GetInstance().GetCurMapInfo();
            if (mapBattle == null)
            {
                HideArrowParticle();
                return;
            }
            MBEHAV.EMode userMode = userEntity.GetMode();

            if (userMode == MBEHAV.EMode.COMBAT)
            {
                HideArrowParticle();
                return;
            }

            UpdateTargetPos(userEntity, mapBattle);
        }

        private void UpdateTargetPos(UserEntity userEntity, MapBattle mapInfo)
        {
            if (userEntity == null || mapInfo == null)
            {
                return;
            }

            // Set when a scan picks a destination, so the arrow is shown at the end unless it is
            // already within 3 meters.
            bool reFind = false;
            if (m_fElapsedTime <= 0)
            {
                //按一次W键或者别的寻路地图事件之后，我们会在一秒钟后检测附近还有没有我们能打的怪，
                //如果有则我们就不会为服务器的战斗目标更新寻路目标点，如果没有则继续为T3服务器的战斗目标
                //更新寻路目标点.点击鼠标需要更新寻路目标点.不管目标点有没有变化都要更新。
                CharacterEntity curEntity = AttackModeManager.GetNearestCanAttackEntity(userEntity, (TAttactMode)userEntity.GetAttackMode(), (TAttactTargetType)userEntity.GetAttackTargetType(), 500f);

                //T3服务器会持续的更新它免战的目标，不断把箭头指向免战目标
                m_fElapsedTime = c_re_find_target_time;
                if (curEntity != null)
                {
                    dest = curEntity.GetPosition();
                    reFind = true;
                }
                else
                {
                    //我们根据策划制定的mapPos坐标来为T3服务器的战斗目标更新免战的寻路目标点。
                    if (mapInfo.mapPos == null)
                    {
                        HideArrowParticle();
                        return;
                    }
                    int maxCount = mapInfo.mapPos.Length;
                    if (maxCount == 0)
                    {
                        HideArrowParticle();
                        return;
                    }

                    //还处于隐藏指针的状态
                    bool lastUnreached = !isMapPosReached && mapInfo.mapIndex >= 1 && mapInfo.mapIndex <= maxCount;
                    if (!isShowPath && lastUnreached)
                    {
                        dest = mapInfo.GetMapPos(mapInfo.mapIndex - 1);
                        reFind = true;
                    }
                    else if (!isShowPath)
                    {
                        //起始地图点，关卡刚刚开始
                        if (mapInfo.mapIndex < maxCount)
                        {
                            dest = mapInfo.GetMapPos(mapInfo.mapIndex);
                            reFind = true;
                        }
                        // The waypoint index moves forward when the arrow is hidden when a scan
                        // runs and the current waypoint was reached, so the next waypoint is shown.
                        // After index N, the else-if shows waypoint N-1.
                        mapInfo.mapIndex++;
                        isMapPosReached = false;
                    }
                    else if (mapInfo.mapIndex >= 1 && mapInfo.mapIndex <= maxCount)
                    {
                        dest = mapInfo.GetMapPos(mapInfo.mapIndex - 1);
                        reFind = true;
                    }
                    else
                    {
                        HideArrowParticle();
                        return;
                    }
                }
            }
            else
            {
                // Between scans only the timer runs, but the distance checks below still run every
                // frame.
                m_fElapsedTime -= Time.deltaTime;
            }
            if (footArrowParticel != null && footArrowParticel.InstanceObject != null)
            {
                // Distances use the arrow's position, which follows the player, with heights
                // flattened to it.
                tempPos = footArrowParticel.InstanceObject.transform.position;
                // The current waypoint counts as reached once the player comes within the
                // disappear distance of it, whatever the arrow points at.
                if (mapInfo.mapPos != null && mapInfo.mapIndex >= 1 && mapInfo.mapIndex <= mapInfo.mapPos.Length)
                {
                    Vector3 lastPos = mapInfo.GetMapPos(mapInfo.mapIndex - 1);
                    lastPos.y = tempPos.y;
                    // The |= keeps the reached flag set once true, even after the player walks
                    // away.
                    isMapPosReached |= Vector3.Distance(lastPos, tempPos) <= c_disappear_dis;
                }
                dest.y = tempPos.y;
                //离目标点接近3米距离就消失指针
                if (Vector3.Distance(dest, tempPos) <= c_disappear_dis)
                {
                    HideArrowParticle();
                    return;
                }
            }

            if (reFind)
            {
                PlayArrowParticle();
            }
        }

    }
}
