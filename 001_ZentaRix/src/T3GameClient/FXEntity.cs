/*
 * Drives a world effect entity. When a build succeeds, it takes a pooled or new GameObject, binds
 * it through the instance, links it to the scene and marks itself Ready. Visual-property updates
 * then steer it. The FX property yields a skill ID and level, and the first skill unit of that
 * skill supplies a static effect set and optional pre-warning data. A later mouse-position update
 * turns the entity toward the mouse and uses that data once to build a ground mesh. Static effects
 * are destroyed when the old entity is removed.
 */
using System;
using UnityEngine;
using BellaZo;
using BattleModule;

namespace T3GameClient
{
    public class FXEntity : CharacterEntity
    {
        /// <summary>
        /// Filled by InitStaticFx and consumed by CreatePreWarnningEffect, which nulls it, so each
        /// FX property update yields at most one warning mesh.
        /// </summary>
        private PreWarnningData m_TotemPreWarnningData = null;

        public FXEntity()
        {

        }

        public override EntityType GetEntityType()
        {
            return EntityType.FX;
        }

        public override void Init()
        {
            base.Init();

            // Assigned after base.Init so this is the speed the entity ends with; Reset repeats it
            // for reused entities.
            this.mSerSpeed = 15;
        }

        public override void Reset()
        {
            base.Reset();

            this.mSerSpeed = 15;
        }

        public override void Dispose()
        {
            
        }

        public override void OnRemoveOldEntity()
        {
            ClearStaticFx();

            base.OnRemoveOldEntity();
        }

        public override bool BuildEntity(byte slot, EntitySheet entitySheet)
        {
            bool bReady = base.BuildEntity(slot, entitySheet);

            if (bReady)
            {
                OnCharacterCreated();
            }

            return bReady;
        }

        public override void Action_MoveTo(Vector3 desternation)
        {
            // The argument is added to the current position, so it acts as an offset: (1,0,2)
            // moves an entity at (5,0,5) to (6,0,7).
            GetPosInstance().Pos += desternation;
        }

        public override void AddHeadBar()
        {
          
        }

        public override void OnUpdateHeadInfo()
        {
            // Effects show no head text; only the refresh tick is stamped with the current client
            // time.
            this.mHeadBarInfo = string.Empty;

            SetRefurbishTick(Common.ClientTime.GetInstance().TickTime);
        }

        public override bool OnUnvisbleUpdate(float deltaTime)
        {
            // While unseen, stages are reapplied but position is not advanced; OnUpdate advances
            // position without reapplying stages.
            ApplyAllStage();
            UpdateFX();
            return true;
        }

        public override bool OnUpdate(float deltaTime)
        {
            OnUpdatePosition(deltaTime);
            UpdateFX();

            return true;
        }

        // Call back from instance creator
        public override void OnCharacterCreated()
        {
            try
            {
                // The "Fx" key picks a recycled GameObject; when none is returned, an empty one is
                // created so setup can continue.
                mManagerKey = "Fx";

                GameObject objFx = CharacterSpawnManager.GetInstance().GetGameObjectFromList(mManagerKey);

                if (objFx == null)
                {
                    objFx = new GameObject();
                }

                // Cast binds the object and destroys whatever object this instance held before.
                GetInstance().Cast(objFx);

                objFx.name = mSlot.ToString() + "_fx";

                SceneObjManager.GetInstance().Link(objFx, this);

                SetActive(true);

                Vector3 wantPos = GetWantPos();
                SetPosition(wantPos);
                ApplyAllStage();

                // Ready is reached only if every step above completes; an exception skips it and
                // is only logged as a warning.
                mEntityStatus = TEntityStatus.Ready;
            }
            catch (Exception ex)
            {
                Debug.LogWarning("OnFx Created Exception: " + ex.ToString());
            }
        }

        private void OnFXEntityCreate(short phraseID, short level)
        {
            InitStaticFx(phraseID, level);
        }

        public override void UpdateVisualPropertyVisualFX(uint gameCycle, long prop)
        {
            // The whole property is stored in the union, whose FX1 and FX2 parts are read back as
            // skill ID and level.
            mUnionBF.FXValue = prop;

            OnFXEntityCreate(mUnionBF.FX1, mUnionBF.FX2);
        }

        public void InitStaticFx(short skillID, short level)
        {
            SkillCfgData skillCfg = BattleDataManager.GetInstance().GetSkillCfgData(skillID, level);

            if (skillCfg == null)
            {
                return;
            }

            // Only the first skill unit is used; a missing config, unit or expression returns
            // early and leaves earlier pre-warning data in place.
            SkillUnitData unitData = skillCfg.GetSkillUnitDataByIndex(0);

            if (unitData == null)
            {
                return;
            }

            SkillExpression express = unitData.m_ExpressionData;

            if (express == null)
            {
                return;
            }

            m_TotemPreWarnningData = express.m_TotemPreWarnningData;

            AnimationFxSetData animFxSetData = express.m_TotemAnimFxSet;

            PlayCharacterStaticFx(animFxSetData);
        }

        public override void UpdateVisualPropertyMousePos(uint gamCycle, long prop)
        {
            base.UpdateVisualPropertyMousePos(gamCycle, prop);

            // Faces the new mouse position at once, then spends any pending pre-warning data.
            DirAtOnce(mMousePos - GetPosition());

            CreatePreWarnningEffect();
        }

        private void CreatePreWarnningEffect()
        {
            if(m_TotemPreWarnningData == null)
            {
                return;
            }

            Transform trans = GetInstance().GetTransform();

            if(trans == null)
            {
                return;
            }

            GameObject warnningObj = NGUITools.AddChild(trans.gameObject);

            if(warnningObj == null)
            {
                return;
            }

            warnningObj.name = "Warnning";
            warnningObj.layer = UnityEngine.LayerMask.NameToLayer("Effect");

            Vector3 effectPos = warnningObj.transform.position;
            // The child starts at the parent's position; its height is snapped to the terrain
            // height there plus 0.1.
            effectPos.y = SceneManager.GetInstance().GetHeight(effectPos) + 0.1f;

            warnningObj.transform.localScale = UnityEngine.Vector3.one;
            warnningObj.transform.position = effectPos;

            DynamicMesh dynamicMesh = warnningObj.AddComponent<DynamicMesh>();

            dynamicMesh.CreateCustomMeshByParam(m_TotemPreWarnningData);

            m_TotemPreWarnningData = null;
        }

        public override void UpdateVisualPropertyMode(uint gameCycle, long prop)
        {
            // The incoming property is ignored; both current and wanted mode are forced to NORMAL.
            this.mMode = MBEHAV.EMode.NORMAL;
            this.mModeWanted = MBEHAV.EMode.NORMAL;
        }

        public void ClearStaticFx()
        {
            for (int i = 0; i < mStaticFx.Count; ++i)
            {
                // Each effect is cleared and handed to the manager for destruction, then the list
                // is emptied.
                mStaticFx[i].Clear();
                CAttachedFxManager.GetInstance().DestroyAttachedFx(mStaticFx[i]);
            }
            mStaticFx.Clear();
        }

        public override void OnHideObj()
        {
            RemoveAllAttachedFX();

            mIsHided = true;
        }
    }
}
