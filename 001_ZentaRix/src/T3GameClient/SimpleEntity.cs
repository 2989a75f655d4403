/*
 * A decorative, teleporter-like NPC that turns a sheet into a trigger object in the scene.
 * BuildEntity reads the NPC type from the sheet. It then either calls OnCharacterCreated directly,
 * builds the engine object first, or queues the slot with EntityManager when a PvE dungeon is
 * running. OnCharacterCreated gets or makes the GameObject, links it in SceneObjManager, and sets
 * a trigger BoxCollider plus a TeleportTrigger that points back to this entity. OnEntityShow sets
 * the facing, turns the static effects to match it, and adds the birth effect and head bar.
 */
using System;
using UnityEngine;

using ZentaRix;
using Common;

namespace T3GameClient
{
    // 简单的NPC对象（装饰性的NPC）
    public class SimpleEntity : NPCEntity
    {
        //传送点
        public GameObjectSpawn mTeleporter;
            
        /// <summary>
        /// Stays Unknown until OnCharacterCreated parses the sheet's NpcType, so GetSimpleNpcType
        /// reports Unknown before then.
        /// </summary>
        SimpleNpcType mSType = SimpleNpcType.Unknown;

        public SimpleEntity()
            : base()
        {
        }

        public override EntityType GetEntityType()
        {
            return EntityType.SimpleNpc;
        }

        public override SimpleNpcType GetSimpleNpcType()
        {
            return mSType;
        }

        public override void Init()
        {
            base.Init();
        }
        public override void Reset()
        {
            base.Reset();
        }

        /// <summary>
        /// Empty override, so the base class Dispose never runs for this type.
        /// </summary>
        public override void Dispose()
        {
        }
        
        // 构造对象（根据提供的蓝图模板）
        public override bool BuildEntity(byte slot, BellaZo.EntitySheet entitySheet)
        {
            // 构造实体逻辑对象
            LogicBuild(slot, entitySheet);

            // Null when the sheet is not an NpcSheet. In that case the type stays NPC and
            // mDisplayInRadar is not set.
            BellaZo.NpcSheet sheet = entitySheet as BellaZo.NpcSheet;

            SimpleNpcType simpleType = SimpleNpcType.NPC;
            if (sheet != null)
            {
                mDisplayInRadar = sheet.mDisplayInRadar;
                // A NpcType string that does not parse is swallowed, and the type stays NPC.
                try
                {
                    simpleType = (SimpleNpcType)Enum.Parse(typeof(SimpleNpcType), sheet.NpcType);
                }
                catch (Exception)
                { }
            }


            // Robot mode calls OnCharacterCreated without EngineBuild.
            if (Global.IsRobot())
            {
                OnCharacterCreated();
            }
            else
            {
                PBEScenePlayType mapType = CMapManager.GetInstance().CurScenePlayType;
                // In a running single or team PvE dungeon, only DynamicPlace and ClimbTower types
                // are built at once. Every other type is handed to EntityManager by slot, and the
                // build stops here.
                if (simpleType != SimpleNpcType.DynamicPlace && simpleType != SimpleNpcType.ClimbTower &&
                    DungeonManager.GetInstance().DungeonPlaying() &&
                    (mapType == PBEScenePlayType.eSPT_SinglePvE || mapType == PBEScenePlayType.eSPT_TeamPvE))
                {
                    EntityManager.GetInstance().AddTeleportEntity(slot);
                }
                else
                {
                    EngineBuild();
                    OnCharacterCreated();
                }
            }

            // Returns true on every path, including a deferred build.
            return true;
        }

        public override void OnCharacterCreated()
        {
            try
            {
                // Key for the spawn manager's object list. It is stored in mManagerKey, so the
                // entity keeps using it after this call.
                mManagerKey = "TranspotFx";
                GameObject gameObj = CharacterSpawnManager.GetInstance().GetGameObjectFromList(mManagerKey);
                // When the list has no object for this key, a bare GameObject is created so the
                // collider and trigger setup below still has a target.
                if (gameObj == null) gameObj = new GameObject();
                CharacterSpawnManager.GetInstance().AddCharacterDataToRoot(gameObj);

                GetInstance().Cast(gameObj, true);

                // Name is the slot number plus "_fx", for example slot 12 gives "12_fx".
                gameObj.name = "" + mSlot + "_fx";

                // 将game object和entity做关联
                SceneObjManager.GetInstance().Link(gameObj, this);

                SetActive(true);

                ComputeHeight();

                // 初始化状态完毕
                mEntityStatus = TEntityStatus.Ready;

                // 激活静态特效
                InitStaticFx();

                OnEntityShow();

                if (gameObj != null)
                {
                    // Any exception in this try block, such as a NpcType that does not parse, is
                    // caught below and logged as a warning, and the remaining setup is skipped.
                    gameObj.layer = LayerMask.NameToLayer("Teleport");
                    BoxCollider teleporterColor = gameObj.GetComponent<BoxCollider>();
                    if (teleporterColor == null)
                        teleporterColor = gameObj.AddComponent<BoxCollider>();
                    BellaZo.NpcSheet sheet = mSheet as BellaZo.NpcSheet;
                    if (sheet != null && teleporterColor != null)
                    {
                        // Unlike BuildEntity, this parse is not guarded on its own, so a bad
                        // NpcType string ends the setup here through the catch below.
                        mSType = (SimpleNpcType)Enum.Parse(typeof(SimpleNpcType), sheet.NpcType);
                        teleporterColor.isTrigger = true;
                        teleporterColor.center = new Vector3(sheet.CenterX, sheet.CenterY, sheet.CenterZ);
                        // The sheet height is scaled by five, so a height of 2 gives a collider 10
                        // units tall.
                        teleporterColor.size = new Vector3(sheet.Width, sheet.Height * 5, sheet.Length);

                        // The trigger keeps a reference to this entity. The GameObject and this
                        // entity therefore reference each other until DeLink.
                        TeleportTrigger teleportTrigger = gameObj.GetComponent<TeleportTrigger>();
                        if (teleportTrigger == null)
                            teleportTrigger = gameObj.AddComponent<TeleportTrigger>();
                        teleportTrigger.mSplEntity = this;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("OnSimpleEntity Created Exception: " + e.ToString());
            }
        }

        public override bool OnEntityShow()
        {
            // 处理朝向
            float y = GetWantOrg();
            // The same yaw y is used below for the static effects, so they face the same way as
            // the NPC.
            Dir(y);

            SetActive(true);
            
            // 处理静态Fx
            for (int i = mStaticFx.Count - 1; i >= 0; i--)
            {
                // Effects whose FX or transform is missing are skipped without being removed from
                // the list.
                if (mStaticFx[i].FX != null && null != mStaticFx[i].FX.GetTransform())
                {
                    mStaticFx[i].FX.GetTransform().eulerAngles = new Vector3(0f, y, 0f);
                }
            }

            
            // 处理NPC出生Fx（Spawn = 150ms）
            if (mCreateTime + 150 > ClientTime.GetInstance().SynServerTick)
            {
                // Runs only within 150 ticks of creation. For example, mCreateTime 1000 with a
                // server tick of 1100 gives 1150 > 1100, so the birth effect plays, but at a tick
                // of 1200 it does not.
                OnEntityBirth();
            }
            // 刷新头顶系统
            RefreshHeadOffset();
            // 增加头顶UI
            AddHeadBar();
            
            return true;
        }

        /// <summary>
        /// Empty override, so turning static effects on or off has no effect for this type.
        /// </summary>
        public override void SwitchStaticFxs(bool active)
        {
        }
    }

}
