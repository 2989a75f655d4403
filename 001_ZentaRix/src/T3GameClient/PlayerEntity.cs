/*
 * Client-side model of a player character. It keeps sex, role and highest equipment quality, and
 * uses sex to pick the male or female variant of every sheet-driven value (scale, icons, bounds,
 * head offset). Loading runs BuildEntity → EngineBuild for the sheet data, then
 * OnCharacterGenerate hands mVpInfo to mCharacterSpawn, and the spawn's load-complete callback
 * ends in OnCharacterCreated. Part swaps (hair, face, body) subscribe a one-shot handler on the
 * spawn that unsubscribes itself, regenerates the model and refreshes the avatar. mManagerKey is
 * rebuilt from mVpInfo or sheet defaults whenever the look changes. The head bar text is assembled
 * from mBars as rich-text tags.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;
using System.Security.Cryptography;
using BellaZo;


namespace T3GameClient
{
    public partial class PlayerEntity : CharacterEntity
    {
        /// <summary>
        /// Set only through the write-only LoadLight property and cleared by InitCommon. When true,
        /// OnCharacterGenerate skips the scene and dungeon checks, so the load stays synchronous,
        /// and the flag is passed on as CreateWithConfig's last argument.
        /// </summary>
        protected bool      mIsLoadLight        = false;

        /// <summary>
        /// Sex picks the sheet variant. Scale, half atlas, half icon, head offset and bounds use
        /// the female value only for Female and the male value for anything else, NoSex included.
        /// The two head-icon methods instead use the male icon only for Male, so NoSex gets the
        /// female icon there.
        /// </summary>
        public Common.ESex      mPlayerSex      = Common.ESex.NoSex;
        public Common.ERole     mPlayerRole     = Common.ERole.LingYun;

        /// <summary>
        /// Changed only through FlushMaxEquipQuality, which accepts 0 to 5. InitCommon puts it back
        /// to UnKnown.
        /// </summary>
        public Common.TServerItemClass mMaxEquipQuality = Common.TServerItemClass.UnKnown;

        /// <summary>
        /// Name of the style tag for the player's name. GetPlayerDescriptionName rewrites it on
        /// every call before using it.
        /// </summary>
        public string nameStyle                     = string.Empty;
        

        /// <summary>
        /// Small pool of AudioSource components added to this player's instance object. A slot's
        /// position in the list matches its TPlayerAudioSourceType value, so the list is only
        /// meaningful after AttachAudioSource has added all eight.
        /// </summary>
        public class PlayerAudioSource
        {
            /// <summary>
            /// The values are list indices. Start sounds use slots 0–1, hit sounds slots 2–6 and
            /// Other slot 7. None shares the value 8 with the count, so it falls outside an
            /// eight-entry list and RentAnAudioSource returns null for it.
            /// </summary>
            public enum TPlayerAudioSourceType
            {
                FXSta                       = 0,
                FxStaEnd                    = 1,

                FXHit                       = 2,
                FxHitEnd                    = 6,

                Other                       = 7,

                Nb_AudioSourceCount         = 8,

                None                        = 8,
            };

            private PlayerEntity                player        = null;

            /// <summary>
            /// Holds references only. Clear drops them but does not remove the components from the
            /// game object.
            /// </summary>
            private List<AudioSource>           audioSource   = null;

            public PlayerAudioSource()
            {
                audioSource     = new List<AudioSource>();
            }

            /// <summary>
            /// Drops any sources held from an earlier use before binding to the new entity, so
            /// AttachAudioSource must be called again to refill the pool.
            /// </summary>
            public void Init(PlayerEntity entity)
            {
                audioSource.Clear();

                player                                  = entity;
            }

            public void Reset()
            {
                audioSource.Clear(); ;

                player                                  = null;
            }

            /// <summary>
            /// Adds Nb_AudioSourceCount (8) components, each with minDistance 10. They are
            /// configured identically, so counting down rather than up has no effect on which slot
            /// gets which. If there is no player or instance object, nothing is added and every
            /// rent returns null. A second call without Init appends eight more, but renting only
            /// ever indexes the first eight.
            /// </summary>
            public void AttachAudioSource()
            {
                if (player == null)
                {
                    return;
                }

                Instance instance                       = player.GetInstance();

                if (instance != null && instance.InstanceObject != null)
                {
                    for (int i = (int)TPlayerAudioSourceType.Nb_AudioSourceCount - 1; i >= 0; --i)
                    {
                        AudioSource tmpAudioSource      = instance.InstanceObject.AddComponent<AudioSource>();

                        tmpAudioSource.minDistance      = 10;
                        
                        audioSource.Add(tmpAudioSource);
                    }
                }
            }

            /// <summary>
            /// For FXSta and FXHit, returns the first idle source in that type's range. If all are
            /// busy, it takes a random slot. The integer overload of Random.Range excludes its
            /// upper bound, so Range(0, 1) always gives 0 and Range(2, 6) gives 2 to 5. Any other
            /// type returns its own fixed slot, even if it is playing.
            /// </summary>
            public AudioSource RentAnAudioSource(TPlayerAudioSourceType type)
            {
                // Guards the index before any list access. For example, before AttachAudioSource
                // the count is 0 and every type returns null, and with eight sources None (8) also
                // returns null.
                if (audioSource == null || audioSource.Count <= (int)type)
                {
                    return null;
                }

                if (type == TPlayerAudioSourceType.FXSta)
                {
                    int i;

                    for (i = (int)TPlayerAudioSourceType.FXSta; i <= (int)TPlayerAudioSourceType.FxStaEnd; ++i)
                    {
                        if (audioSource[i] != null && !audioSource[i].isPlaying)
                        {
                            return        audioSource[i];
                        }
                    }

                    int randomIndex   = UnityEngine.Random.Range((int)TPlayerAudioSourceType.FXSta, (int)TPlayerAudioSourceType.FxStaEnd);

                    return audioSource[randomIndex];
                }
                else if (type == TPlayerAudioSourceType.FXHit)
                {
                    int i;

                    for (i = (int)TPlayerAudioSourceType.FXHit; i <= (int)TPlayerAudioSourceType.FxHitEnd; ++i)
                    {
                        if (audioSource[i] != null && !audioSource[i].isPlaying)
                        {
                            return audioSource[i];
                        }
                    }

                    int randomIndex = UnityEngine.Random.Range((int)TPlayerAudioSourceType.FXHit, (int)TPlayerAudioSourceType.FxHitEnd);

                    return audioSource[randomIndex];
                }

                return audioSource[(int)type];
            }
        }

        public PlayerEntity()
        {
        }

        /// <summary>
        /// Write-only. The value is read back only inside OnCharacterGenerate.
        /// </summary>
        public bool LoadLight
        {
            set { mIsLoadLight = value; }
        }

        #region entity common function
        /// <summary>
        /// Base initialisation runs first, then this class's own fields go back to their defaults.
        /// </summary>
        public override void Init()
        {
            base.Init();
            InitCommon();
  
        }

        /// <summary>
        /// The character spawn is reset only on the main client. The player fields are restored
        /// after the base reset in every case.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            if (Global.IsMainClient() && mCharacterSpawn != null)
            {
                mCharacterSpawn.Reset();
            }

            InitCommon();
        }

        void InitCommon()
        {
            mPlayerSex = Common.ESex.NoSex;
            mPlayerRole = Common.ERole.LingYun;

            mIsLoadLight                                    = false;

            mMaxEquipQuality                                = Common.TServerItemClass.UnKnown;
        }

        public override EntityType GetEntityType()
        {
            return EntityType.Player;
        }

        /// <summary>
        /// Stamps the creation time and builds the logic side. Robot clients stop there and report
        /// success without creating any engine object.
        /// </summary>
        public override bool BuildEntity(byte slot, EntitySheet entitySheet)
        {
            mfEntityCreateTime                 = UnityEngine.Time.time;

            LogicBuild(slot, entitySheet);

            if (Global.IsRobot())
            {
                return true;
            }

            return EngineBuild();
        }
        /// <summary>
        /// Copies the mesh, display name, asset path and anim config from the CharacterSheet and
        /// seeds the default clothes and weapons into mVpInfo before the base build. The player is
        /// registered with EntityVisibilityManager only if the base build succeeds. A sheet that is
        /// not a CharacterSheet returns false before anything is set.
        /// </summary>
        public override bool EngineBuild()
        {
            CharacterSheet charSheet                        = mSheet as CharacterSheet;

            if (charSheet == null)
            {
                return false;
            }

            mResourceName                                   = charSheet.mMeshName;

            mDisplayInRadar                                 = true;

            mModelName                                      = charSheet.mShowName;
            mAssetPath                                      = charSheet.mAssetPath;

            mAnimConfig                                     = charSheet.mAnimConfig;

            mOrg                                            = 0f;

            if (charSheet.mColorName != null)
            {
                mVpInfo.SetDefaultClothe(charSheet.mMeshName, charSheet.mColorName);
            }

            // Empty or null weapon names, and names with no item sheet, are skipped. Each one that
            // is found is passed to SetDefaultWeapon in array order.
            if (charSheet.mWeapons != null)
            {
                for (int i = 0, iMax = charSheet.mWeapons.Length; i < iMax; ++i)
                {
                    if (charSheet.mWeapons[i] != null && charSheet.mWeapons[i] != string.Empty)
                    {
                        ItemSheet tmpSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(charSheet.mWeapons[i]);

                        if (tmpSheet == null)
                        {
                            continue;
                        }

                        mVpInfo.SetDefaultWeapon(tmpSheet);
                    }
                }
            }

            bool                                            bFlag = base.EngineBuild();

            if (!bFlag)
            {
                return false;
            }

            EntityVisibilityManager.GetInstance().OnAddPlayerEntity(this);

            // An entity built while hidden must not show its buff effects, so they are hidden
            // right after the model exists.
            if (mBuffFX != null && IsHided)
            {
                mBuffFX.HideFX();
            }

            return true;
        }

        /// <summary>
        /// The head bar is added only when the base reports that the entity was shown.
        /// </summary>
        public override bool OnEntityShow()
        {
            bool                                            bFlag  = base.OnEntityShow();

            if (bFlag)
            {
                AddHeadBar();
            }

            return bFlag;
        }

        public override void SetEntityComponent()
        {
            base.SetEntityComponent();
        }

        /// <summary>
        /// Maps the logical bone to the sheet's bone name, then asks the instance for its ID.
        /// Without a CharacterSheet it returns 255.
        /// </summary>
        public override int GetBoneIDByName(Common.EStickBone logicboneName)
        {
            CharacterSheet                                  charSheet = mSheet as CharacterSheet;

            if (charSheet == null)
            {
                return 255;
            }

            var                                             boneName = charSheet.GetBoneName(logicboneName);

            return GetInstance().GetBoneIDByName(boneName);
        }

        public override Transform GetBoneByName(Common.EStickBone logicBoneName)
        {
            CharacterSheet                                  charSheet = mSheet as CharacterSheet;

            if (charSheet == null)
            {
                return null;
            }

            var                                             boneName = charSheet.GetBoneName(logicBoneName);

            return GetInstance().GetBoneByName(boneName);
        }

        /// <summary>
        /// Without a CharacterSheet the scale is 1.0.
        /// </summary>
        public override float GetScaleRef()
        {
             CharacterSheet                                 charSheet = mSheet as CharacterSheet;

             if (charSheet == null)
             {
                 return 1.0f;
             }

             if (mPlayerSex == Common.ESex.Female)
             {
                 return charSheet.FemaleScale;
             }
             else
             {
                 return charSheet.MaleScale;
             }
        }

        public string GetHalfAtlas()
        {
            CharacterSheet                                  tmpCSheet = mSheet as CharacterSheet;

            if (tmpCSheet == null)
            {
                return string.Empty;
            }

            if (mPlayerSex == Common.ESex.Female)
            {
                return tmpCSheet.mFemaleHalfAtlas;
            }

            return tmpCSheet.mMaleHalfAtlas;
        }

        public virtual string GetHalfIcon()
        {
            CharacterSheet                                  tmpCSheet = mSheet as CharacterSheet;

            if (tmpCSheet == null)
            {
                return string.Empty;
            }

            if (mPlayerSex == Common.ESex.Female)
            {
                return tmpCSheet.mFemaleHalfIcon;
            }

            return tmpCSheet.mMaleHalfIcon;
        }

        public override float GetHeadOffSetRef()
        {
            CharacterSheet                                  charSheet = mSheet as CharacterSheet;

            if (charSheet == null)
            {
                return 0f;
            }

            if (mPlayerSex == Common.ESex.Female)
            {
                return charSheet.FemaleOffset;
            }

            return charSheet.MaleOffset;
        }

        /// <summary>
        /// Looks the sheet up by mSheetId rather than using mSheet. It wraps the chosen icon in a
        /// rich-text icon tag, so an icon "a:b" becomes "&lt;I=0,96,96,0&gt;a:b&lt;/I&gt;".
        /// </summary>
        public override string GetHeadIconImg()
        {
            EntitySheet                                     cSheet = Singleton<SheetManager>.GetInstance().GetCharacterSheet(mSheetId.ID);

            CharacterSheet                                  charSheet = cSheet as CharacterSheet;

            if (charSheet == null)
            {
                return string.Empty;
            }

            string                                          photoString = string.Empty;

            if ((Common.ESex)mPlayerSex == Common.ESex.Male)
            {
                photoString     = charSheet.mMaleHeadIcon;
            }
            else
            {
                photoString     = charSheet.mFemaleHeadIcon;
            }

            string                                          iconString = string.Format("<I=0,96,96,0>{0}</I>", photoString);

            return iconString;
        }

        /// <summary>
        /// Splits the icon string at ':'. The first part becomes the atlas, with everything up to
        /// and including its first '#' removed, and the second part becomes the icon name. For
        /// example, "#ui_head:m01" gives atlas "ui_head" and name "m01". If there is no ':', both
        /// ref arguments keep the values the caller passed in. Parts after the second are ignored.
        /// </summary>
        public override void GetHeadIcon(ref string headAtlas, ref string headName)
        {
            EntitySheet                                     cSheet = Singleton<SheetManager>.GetInstance().GetCharacterSheet(mSheetId.ID);
            CharacterSheet                                  charSheet = cSheet as CharacterSheet;

            if (charSheet == null)
            {
                return;
            }

            string                              photoString = string.Empty;

            if (mPlayerSex == Common.ESex.Male)
            {
                photoString = charSheet.mMaleHeadIcon;
            }
            else
            {
                photoString = charSheet.mFemaleHeadIcon;
            }

            // string.Split never returns null, so the check after it never returns.
            string[] iconString = photoString.Split(':');

            if (iconString == null)
            {
                return;
            }

            if (iconString.Length > 1)
            {
                headAtlas       = iconString[0];

                if ( (headAtlas != null) &&  headAtlas.Contains("#") )
                {
                    int pos     = headAtlas.IndexOf("#");

                    headAtlas   = headAtlas.Substring(pos + 1);
                }

                headName        = iconString[1];
            }
        }

        /// <summary>
        /// The fallback box is centred at y 1.1 with size 0.6 × 2.2 × 0.6, so it runs from the
        /// ground (y 0) to y 2.2.
        /// </summary>
        public override Bounds GetSkinnedMeshRendererBounds()
        {
            var                                             charSheet = mSheet as CharacterSheet;

            if (charSheet == null)
            {
                return new Bounds(new Vector3(0, (float)1.1, 0), new Vector3((float)0.6, (float)2.2, (float)0.6));
            }

            if (mPlayerSex == Common.ESex.Female)
            {
                return charSheet.FemaleBounds;
            }

            return charSheet.MaleBounds;
        }

        /// <summary>
        /// Matches the signature of the spawn's load-complete callback, which OnCharacterGenerate
        /// registers for the local user. The result code is ignored.
        /// </summary>
        public void OnUserCharacterCreated(int result)
        {
            OnCharacterCreated();
        }

        /// <summary>
        /// Final step of model loading. It clears the loading flag and sets up components. If the
        /// instance has no game object, it logs and returns before the base handler, visibility,
        /// layer and events. Any exception is logged and swallowed, so a failure part-way leaves
        /// the later steps undone.
        /// </summary>
        public override void OnCharacterCreated()
        {
            try
            {
                mIsLoading                              = false;

                SetEntityComponent();

                if (GetInstance().InstanceObject == null)
                {
                    UnityEngine.Debug.LogWarning("OnCharacterCreated InstanceObject + SLOT" + mSlot);
                    return;
                }

                base.OnCharacterCreated();

                GetInstance().SetRenderVisible(!mIsHided);

                // Every player model goes on the "SPC" layer. OnHideObj sets the same layer for
                // hidden players.
                GetInstance().InstanceObject.layer = LayerMask.NameToLayer("SPC");


                // The local user refreshes its own head UI and tells the scene its model is in.
                // Any other player raises a PVP creation event that carries its slot.
                if (IsUser())
                {
                    ClientEvent                             tmpEvent = ClientEventManager.GetInstance().
                        AddEvent(Common.GameEventID.GEUIFreshUserHead);
                    SceneManager.GetInstance().OnUserComplete();
                }
                else
                {
                    ClientEvent                             evt = ClientEventManager.GetInstance().
                        AddEvent(Common.GameEventID.GEPVPEntityCreated);

                    if (evt != null)
                    {
                        evt.AddParameter(mSlot);
                    }
                }
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogWarning("OnCharacterCreated: " + ex);
            }
        }

        public virtual void SetLayer()
        {
    
        }
        #endregion

        #region Property Update
        public override void UpdateVisualPropertyName(uint gameCycle, long prop, string strValue = null)
        {
            base.UpdateVisualPropertyName(gameCycle, prop, strValue);
        }

        /// <summary>
        /// The player's name property: the show name the head bar, the target window and the
        /// nearby list read. The literal "NULL" is ignored, as for an NPC.
        /// </summary>
        public override void onStringAvailable(uint stringId, ref string value)
        {
            if (value == "NULL") return;
            mBars.SetShowName(value);
            OnUpdateHeadInfo();
        }

        /// <summary>
        /// Stores the raw guild property and rebuilds the head text at once.
        /// </summary>
        public override void UpdateVisualPropertyGuildID(uint gameCycle, long prop)
        {
            mGuild = prop;

            OnUpdateHeadInfo();
        }

        public override void UpdateVisualPropertyBarsHP(uint gameCycle, long prop, long oldProp)
        {
            base.UpdateVisualPropertyBarsHP(gameCycle, prop, oldProp);
        }

        public override void UpdateVisualPropertyBarsMP(uint gameCycle, long prop, long oldProp)
        {
            base.UpdateVisualPropertyBarsMP(gameCycle, prop, oldProp);
        }
        #endregion

        #region Rendering Update do not do any resource relative things
        public override bool OnUnvisbleUpdate(float deltaTime)
        {
            return base.OnUnvisbleUpdate(deltaTime);
        }

        public override bool OnHideObjUpdate(float deltaTime)
        {
            return base.OnHideObjUpdate(deltaTime);
        }

        public override void SwitchAllStaticFxs(bool active)
        {
            base.SwitchAllStaticFxs(active);
        }

        /// <summary>
        /// True only in Battlefield, IMBattle and SPIMBattle dungeons.
        /// </summary>
        protected bool ShowHeadBarFriendOrEnemy()
        {
            bool                    bFlag                   = false;

            Common.TDungeonType     dungonType              = Singleton<DungeonManager>.GetInstance().
                                                                GetCurrentDungeonType();

            if (dungonType == Common.TDungeonType.Battlefield ||
                dungonType == Common.TDungeonType.IMBattle    ||
                dungonType == Common.TDungeonType.SPIMBattle)
            {
                bFlag = true;
            }

            return bFlag;
        }

        /// <summary>
        /// Outside combat, a Stand1 move animation is switched to Stand each frame before the base
        /// update runs.
        /// </summary>
        public override bool OnUpdate(float deltaTime)
        {
            if (GetAnimState(Common.TAnimationType.MOVE) == Common.TAnimStateStateId.Stand1 &&
                GetMode() != MBEHAV.EMode.COMBAT)
            {
                SetAnimation(Common.TAnimStateStateId.Stand, WrapMode.Default, Common.EAnimCrossFadeType.Default);
            }

            return base.OnUpdate(deltaTime);
        }
        #endregion

        /// <summary>
        /// mHeadName is built before the base update, so the base sees the new text. It is then
        /// pushed to the head bar.
        /// </summary>
        public override void OnUpdateHeadInfo()
        {
            mHeadName = BuildHeadInfoString();

            base.OnUpdateHeadInfo();
            SetHeadInfo(mHeadName);
        }

        /// <summary>
        /// Rebuilds the model from the current mVpInfo with the current sex and role. It does
        /// nothing if there is no spawn.
        /// </summary>
        public override void OnRefreshCharacter()
        {
            if (mCharacterSpawn != null)
            {
                mCharacterSpawn.Init(mPlayerSex, mPlayerRole);
                mCharacterSpawn.CreateWithConfig(mVpInfo, GetEntityType(), false, true, false, false);
            }
        }

        #region Equipments on players
        #region Change equipment from Entity core
        /// <summary>
        /// Builds a clothe-clothecolor-hair-haircolor key. Each part is resolved through the
        /// wildcard lookup for the current role and sex, and only the first colour of each array is
        /// used. A missing colour array leaves its segment empty. For example, clothe "A", no
        /// clothe colour, hair "H" and no hair colour give "A--H-". It writes into a shared buffer
        /// reached through EntityCL, which is emptied before each use.
        /// </summary>
        private string MakeManagerKey(VisualPropertyInfo info)
        {
            if (info == null)
            {
                return string.Empty;
            }

            EntityCL.mTmpStringBuffer.Remove(0, EntityCL.mTmpStringBuffer.Length);

            string          mRestEquipmentKey   = ClientCommon.GetAssetFileNameForWildcard(info.Clothe, mPlayerRole,
                mPlayerSex);

            string          mRestColorKey       = string.Empty;

            if (info.ClotheColor == null || info.ClotheColor.Length < 1)
            {
                mRestColorKey               = string.Empty;
            }
            else
            {
                mRestColorKey               = ClientCommon.GetAssetFileNameForWildcard(info.ClotheColor[0], mPlayerRole,
                    mPlayerSex);
            }

            string          mRestHairKey        = ClientCommon.GetAssetFileNameForWildcard(info.Hair, mPlayerRole,
                mPlayerSex);

            string          mRestHairColorKey   = string.Empty;

            if (info.HairColor == null || info.HairColor.Length < 1)
            {
                mRestHairColorKey           = string.Empty;
            }
            else
            {
                mRestHairColorKey           = ClientCommon.GetAssetFileNameForWildcard(info.HairColor[0], mPlayerRole, mPlayerSex);
            }

            EntityCL.mTmpStringBuffer.AppendFormat("{0}-{1}-{2}-{3}",
                mRestEquipmentKey, mRestColorKey, mRestHairKey, mRestHairColorKey);

            string tempKey                          = EntityCL.mTmpStringBuffer.ToString();

            return tempKey;
        }

        /// <summary>
        /// Builds the key from the role's default body and hair meshes and their first materials.
        /// It returns early if the body defaults are missing. Hair defaults are not checked before
        /// they are read.
        /// </summary>
        protected override void RebuildManagerKey()
        {
            DefaultResource.DefaultPlayerAsset defaultPlayerAsset   = xyjClient.GetDefaultPlayerReSource(mPlayerRole);

            if (defaultPlayerAsset == null || defaultPlayerAsset.DefaultBody == null
                || defaultPlayerAsset.DefaultBody.DefaultMat == null
                || defaultPlayerAsset.DefaultBody.DefaultMat.Count < 1)
            {
                return;
            }

            mManagerKey                             = string.Format("{0}-{1}-{2}-{3}",
                defaultPlayerAsset.DefaultBody.DefaultMesh,
                defaultPlayerAsset.DefaultBody.DefaultMat[0],
                defaultPlayerAsset.DefaultHair.DefaultMesh,
                defaultPlayerAsset.DefaultHair.DefaultMat[0]);
     
            mCharacterSpawn.SetManagerKey(mManagerKey);
        }

        /// <summary>
        /// After the base handling, the current key is kept as mDefaultManagerKey. A key of sheet
        /// mesh and first colour is then set on the spawn, for example "m01-c1", or "m01-" with no
        /// colour. If mVpInfo carries clothes with a colour, the body is then reapplied.
        /// </summary>
        protected override void OnMiniComplete(params object[] objs)
        {
            base.OnMiniComplete(objs);
            CharacterSheet tmpSheet = mSheet as CharacterSheet;
            if (tmpSheet != null)
            {
                mDefaultManagerKey = mManagerKey;
                mManagerKey = string.Format("{0}-{1}", tmpSheet.mMeshName,
                    (tmpSheet.mColorName != null && tmpSheet.mColorName.Length > 0) ? tmpSheet.mColorName[0] : string.Empty);
                this.mCharacterSpawn.SetManagerKey(mManagerKey);
            }

            if (mVpInfo.Clothe != null && mVpInfo.ClotheColor != null && mVpInfo.ClotheColor.Length > 0)
            {
                ChangeEquipmentInfo("body", mVpInfo.Clothe, mVpInfo.ClotheColor);
            }
        }

        /// <summary>
        /// Appends to validRes every mesh or material asset path that is non-empty and that
        /// WWWLoaderManager.CheckResource rejects. An empty mesh name or an empty material array
        /// skips the whole check, and empty material names are skipped one by one.
        /// </summary>
        protected void CheckResource(List<string> validRes,  string meshStrName , string[] matNames)
        {
            if (string.IsNullOrEmpty(meshStrName) || matNames == null || matNames.Length < 1)
            {
                return;
            }

            string roleStrName = ClientCommon.FromRoleEnumToRoleSimpleName(this.mPlayerRole); 
            string sexStrName = ClientCommon.FromSexEnumToSexSimpleName(this.mPlayerSex);
            
            string meshFileName = this.mCharacterSpawn.GetAssetFileName(meshStrName, roleStrName, sexStrName);
            string meshAssetPath = CharacterVersionManager.GetInstance().GetAssetPath(meshFileName);
            if (!string.IsNullOrEmpty(meshAssetPath) && !WWWLoaderManager.CheckResource(meshAssetPath))
            {
                validRes.Add(meshAssetPath);
            }

            for (int i = 0; i < matNames.Length;i++)
            {
                string matStrName = matNames[i];
                if (string.IsNullOrEmpty(matStrName))
                {
                    continue;
                }

                string matAssetPath = CharacterVersionManager.GetInstance().GetAssetPath(this.mCharacterSpawn.GetAssetFileName(matStrName, roleStrName, sexStrName));
                if (!string.IsNullOrEmpty(matAssetPath) && !WWWLoaderManager.CheckResource(matAssetPath))
                {
                    validRes.Add(matAssetPath);
                }
            }
            
        }

        // 检查依赖于对象的资源
        protected override void CheckResource(List<string> validRes)
        {
            if (mVpInfo.ClotheColor == null || mVpInfo.ClotheColor.Length == 0)
            {
                return;
            }

            if (mCharacterSpawn == null)
            {
                return;
            }

            CheckResource(validRes, mVpInfo.Clothe, mVpInfo.ClotheColor);
            CheckResource(validRes, mVpInfo.Hair, mVpInfo.HairColor);
        }

        /// <summary>
        /// Order matters here. The animation sheet and dataset ID are set first. A hidden player
        /// fires load-complete and falls back to OnCharacterCreated directly if that call returns
        /// false. Otherwise weapon, wing and mount are attached, the key is rebuilt from mVpInfo,
        /// and the spawn is initialised. The local user registers a completion callback, another
        /// player whose key is already cached skips loading, and everyone else goes through
        /// CreateWithConfig.
        /// </summary>
        public override void OnCharacterGenerate()
        {
            string roleName         = GetRoleName();
            string sexName          = GetSexFullName();

            mAnimationSheet = GetAnimationSheet(roleName, sexName);

            this.mCharacterSpawn.SetDataseID(GetDatasetId());
            if (Singleton<MiniClientControl>.GetInstance().bMiniClient)
            {
                this.CheckRes(true);
            }

            if (mIsHided)
            {
                if (!mCharacterSpawn.CallLoadCompleteEvent(0))
                {
                    OnCharacterCreated();
                }
                return;
            }

            if (mVpInfo.AttachWeaponSheet != null)
            {
                OnChangeWeaponInfo(mVpInfo.AttachWeaponSheet, mVpInfo.WeaponFX);
            }

            if (mVpInfo.AttachWingSheet != null)
            {
                ChangeWingInfo(mVpInfo.AttachWingSheet, mVpInfo.WingFX);
            }

            if (mVpInfo.AttachMountSheet != null)
            {
                ChangeMountInfo(mVpInfo.AttachMountSheet, mVpInfo.MountFashionSlotId);
            }

            mManagerKey                     = MakeManagerKey(mVpInfo);

            this.mCharacterSpawn.Init(mPlayerSex, mPlayerRole);

            if (IsUser())
            {
                this.mCharacterSpawn.RegisterLoadCompleteEvent(OnUserCharacterCreated);
            }
            else
            {
                // Another player reuses a cached object for the same key. The spawn is marked
                // READY and completed at once, with no load.
                if (Singleton<CharacterSpawnManager>.GetInstance().IsContainCacheGameObject(mManagerKey))
                {
                    this.mCharacterSpawn.Status 	= SpawnData.SpawnStatus.READY;

                    if (!this.mCharacterSpawn.CallLoadCompleteEvent(0))
                    {
                        OnCharacterCreated();
                    }

                    return;
                }
            }

            // Slot 0 and light loads stay synchronous. Other players load synchronously in wild
            // and border scenes, and elsewhere only while a dungeon is playing.
            bool	bIsSyncLoad	 = true ;

            if (mSlot != 0 && !mIsLoadLight)
            {
                if ((CMapManager.GetInstance().CurScenePlayType == ZentaRix.PBEScenePlayType.eSPT_Wild) 
                    || (CMapManager.GetInstance().CurScenePlayType == ZentaRix.PBEScenePlayType.esPT_BianJing))
                {
                    bIsSyncLoad	 = true ;
                }
                else
                {
                    // 未在副本中强制异步加载
                    bIsSyncLoad             = DungeonManager.GetInstance().DungeonPlaying();
                }
            }

            // 轻量级加载和强制异步加载不会强制同步加载
            this.mCharacterSpawn.CreateWithConfig(mVpInfo, GetEntityType(), true, true, bIsSyncLoad, mIsLoadLight);
        }

        /// <summary>
        /// Does nothing while hidden. Hair, face and body each subscribe a completion handler that
        /// removes itself when it fires. Hair and body also pass their style ID, and other part
        /// names use dataset 0. The key is rebuilt from mVpInfo rather than from the arguments, so
        /// it reflects whatever mVpInfo holds at this moment. Two swaps of the same part before
        /// completion subscribe the handler twice, and it then regenerates twice.
        /// </summary>
        public override void OnChangeEquipmentInfo(string partName, string modelName, string[] colorName)
        {
            if (IsHided)
            {
                return;
            }
            try
            {
                
                uint        dataSetId = 0;

                if ( partName == "hair" )
                {
                    mCharacterSpawn.LoadHeadCompleteEvent += OnHeadChangeElement;

                    dataSetId                           = mVpInfo.HairStyleID;
                }
                else if ( partName == "face" )
                {
                    mCharacterSpawn.LoadFaceCompleteEvent += OnFaceChangeElement;
                }
                else if ( partName == "body" )
                {
                    mCharacterSpawn.LoadBodyCompleteEvent += OnClothChangeElement;

                    dataSetId = mVpInfo.ClothStyleID;
                }

                mManagerKey                             = MakeManagerKey(mVpInfo);

                mCharacterSpawn.ChangeElement(partName, modelName, colorName, dataSetId);
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogWarning(ex.ToString());
            }
        }


        /// <summary>
        /// Returns the colours of the first entry whose Role, lowercased, equals the role's name.
        /// Only the entry's role is lowercased, so a name with capitals never matches. It returns
        /// null for a null array or no match.
        /// </summary>
        public static DfnRGBA[] GetColorForRole(Common.ERole role, DfnClothColor[] clothColors)
        {
            if (clothColors == null)
            {
                return null;
            }

            int                         iMax = clothColors.Length;
            string                      roleName = CharacterEntity.GetRoleName(role);

            for (int i = 0; i < iMax; ++i)
            {
                if (roleName == clothColors[i].Role.ToLower())
                {
                    return clothColors[i].Color;
                }
            }

            return null;
        }

        /// <summary>
        /// Same search as the enum overload, using the given role name directly.
        /// </summary>
        public static DfnRGBA[] GetColorForRole(string roleName, DfnClothColor[] clothColors)
        {
            if (clothColors == null)
            {
                return null;
            }

            int                         iMax = clothColors.Length;

            for (int i = 0; i < iMax; ++i)
            {
                if (roleName == clothColors[i].Role.ToLower())
                {
                    return clothColors[i].Color;
                }
            }

            return null;
        }

        #region Head,Foot, Facial elements changing onDone event
        /// <summary>
        /// Fires once per hair swap. It detaches itself first, then regenerates the model on the
        /// existing instance object and refreshes the avatar view.
        /// </summary>
        public void OnHeadChangeElement()
        {
            mCharacterSpawn.LoadHeadCompleteEvent -= OnHeadChangeElement;
            mCharacterSpawn.Generate(GetInstance().InstanceObject);

            AvatarManager.GetInstance().RefreshAvatar(GetEntityType());
        }

        /// <summary>
        /// Same as the hair handler, for a face swap.
        /// </summary>
        public void OnFaceChangeElement()
        {
            mCharacterSpawn.LoadFaceCompleteEvent -= OnFaceChangeElement;
            mCharacterSpawn.Generate(GetInstance().InstanceObject);

            AvatarManager.GetInstance().RefreshAvatar(GetEntityType());
        }

        /// <summary>
        /// Same as the hair handler, for a body swap.
        /// </summary>
        public void OnClothChangeElement()
        {
            mCharacterSpawn.LoadBodyCompleteEvent -= OnClothChangeElement;
            mCharacterSpawn.Generate(GetInstance().InstanceObject);

            AvatarManager.GetInstance().RefreshAvatar(GetEntityType());
        }

        /// <summary>
        /// Removes itself from the weapon or wing that has finished loading, then refreshes the
        /// avatar and plays the wing animation for the trade view, whatever the type.
        /// </summary>
        public override void OnRefreshUI(WingEntity.ObjectType type)
        {
            if (type == WingEntity.ObjectType.Weapon )
            {
                if (mWeapon != null)
                {
                    mWeapon.UnRegisterLoadCompleteHanle(OnRefreshUI);
                }
            }

            if (type == WingEntity.ObjectType.Wing)
            {
                if (mWing != null)
                {
                    mWing.UnRegisterLoadCompleteHanle(OnRefreshUI);
                }
            }

            AvatarManager.GetInstance().RefreshAvatar(GetEntityType());
            SuperTradeManager.GetInstance().PlayWingAnim();
        }

        #region WaterMirror picture generateed by avatar
        /// <summary>
        /// Creates a separate copy of the generated model for avatar display. Every Animation that
        /// has a "stand" clip is set to loop and play it, and the others are left alone.
        /// GetComponentsInChildren returns an empty array rather than null, so a model with no
        /// animations is still returned.
        /// </summary>
        public override GameObject GetAvatarInstance()
        {
            if (mCharacterSpawn == null)
            {
                return null;
            }

            GameObject                                      avatarObj = mCharacterSpawn.InstantiateGenerate();

            if (avatarObj == null)
            {
                return null;
            }

            Animation[]                                     arrAnimation = avatarObj.GetComponentsInChildren<Animation>(
                true);

            if (arrAnimation == null)
            {
                return null;
            }

            Animation                                       component = null;

            for (int index = 0; index < arrAnimation.Length; ++index)
            {
                component                                   = arrAnimation[index];

                if (component == null)
                {
                    continue;
                }

                AnimationState                              ast = component["stand"];

                if (ast == null)
                {
                    continue;
                }

                ast.wrapMode                                = WrapMode.Loop;

                arrAnimation[index].Play("stand");
            }

            return avatarObj;                 
        }
        #endregion

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// "G" for Female, "B" for Male and for any other value.
        /// </summary>
        public string GetSimpleName()
        {
            Common.ESex                                     sex = mPlayerSex;

            switch (sex)
            {
                case Common.ESex.Female:
                    return "G";

                case Common.ESex.Male:
                    return "B";

                default:
                    return "B";
            }
        }

		public string GetSexFullName()
		{
			return CharacterEntity.GetSexFullName(mPlayerSex);
		}

		public string GetRoleName()
        {
			return CharacterEntity.GetRoleName(mPlayerRole);
        }

        /// <summary>
        /// Plays the level-up effect for 5 seconds and shows the "UserLevelUp" text with the
        /// current level, together with the level-up sound.
        /// </summary>
        public void LevelUp()
        {
            PlayCharacterEventFx(Common.TCharacterStaticFXType.LevelUpFx, 5.0f);

            string                                          formatString = GalsaTix.StringManagerParser.instance().
                GetStaticStringVal("UserLevelUp");

            Singleton<MessagePromptMgr>.GetInstance().AddMessagePrompt(
                string.Format(formatString, mLevelValue.ToString()), "LevelUp", null,
                Singleton<AudioConfigManager>.GetInstance().GetAudioNameByType(ExAudioType.LevelUp),
                EmMessagePopType.EmDonotAffectOthers, 0.8f);
        }

        # region To join or remove entity from scene

        /// <summary>
        /// Removes the placeholder object and marks the player as shown and loading before the base
        /// rebuilds it. OnCharacterCreated clears the loading flag later.
        /// </summary>
        public override void OnShowObj()
        {
            RemoveGameObject();

            mIsHided                = false;

            mIsLoading              = true;

            UpdateShowInfo();

            base.OnShowObj();
        }

        /// <summary>
        /// Tears down effects, weapon, wing and mount, then removes the model. The instance object
        /// is kept active on the "SPC" layer with rendering off, and its position is reapplied, so
        /// a hidden player still has a placed object in the scene.
        /// </summary>
        public override void OnHideObj()
        {
            ClearStaticAndEquipQualityStaticFX();

            if (mWeapon != null)
            {
                mWeapon.UnEquip(false);
            }

            if (mWing != null)
            {
                mWing.UnEquip(false);
            }

            if (mMountEntity != null)
            {
                mMountEntity.OnRemoveOldEntity();

                ClearMountResources();
            }

            RemoveGameObject();
            
            mIsHided                = true;
            
            SetEntityComponent();

            if (GetInstance() != null)
            {
                if (GetInstance().InstanceObject != null)
                {
                    GetInstance().InstanceObject.SetActive(true);
                    GetInstance().InstanceObject.layer = LayerMask.NameToLayer("SPC");
                }

                GetInstance().SetRenderVisible(false);
            }

            SetPosition(mPosition);

            base.OnHideObj();
        }

        /// <summary>
        /// Regenerates the model on the existing instance object, which must already exist.
        /// </summary>
        public void OnRecoverShow()
        {
            mCharacterSpawn.Generate(GetInstance().InstanceObject);
        }
        # endregion


        /// <summary>
        /// Current speed as a fraction of run speed. For example, 3 over 6 gives 0.5, and a run
        /// speed of 0 gives 0 instead of dividing by zero.
        /// </summary>
        public override float GetSpeedModifer()
        {
            if (mRunSpeed == 0)
            {
                return 0;
            }


            return mCurMoveSpeed / mRunSpeed;
        }

        /// <summary>
        /// An entity of type Player always passes the sound to the base. A Death sound during PvP
        /// is passed again after the switch, so a Player's death in PvP reaches the base twice,
        /// while other entity types only play the death sound in PvP.
        /// </summary>
        public override void PlayAnimationAudio(AudioSheet audio , Common.TAnimStateStateId animState, bool isLoop = false)
        {
            switch (GetEntityType())
            {
                case EntityType.Player:
                    base.PlayAnimationAudio(audio, animState, isLoop);
                    break;
            }


            if (animState != Common.TAnimStateStateId.Death)
            {
                return;
            }

            if (!Singleton<DungeonManager>.GetInstance().GetPvP())
            {
                return;
            }


            base.PlayAnimationAudio(audio, animState, isLoop);
        }

        # region Entity Events
        /// <summary>
        /// Clears death state and forces the stand pose. Other players get the revive effect at
        /// once, while the local user only records when its revive effect is due.
        /// </summary>
        public override void OnEntityRelive()
        {
            CancelDeadFlag();
            
            mIsPlayDeath                        = false;

            ForceSetAnimationStand();

            if (!IsUser())
            {
                PlayCharacterEventFx(Common.TCharacterStaticFXType.ReliveFx, 5.0f);
            }
            else
            {
                mPlayReliveEffectTime = Time.time + c_play_relive_effect_time;
            }
        }
        
        /// <summary>
        /// Deregisters from visibility first, passing whether the scene is changing. The spawn's
        /// light object is destroyed immediately rather than at frame end.
        /// </summary>
        public override void OnRemoveOldEntity()
        {
            EntityVisibilityManager.GetInstance().OnRemovePlayerEntity(this, UserController.ScenceChanging);

            base.OnRemoveOldEntity();

            
            if (mCharacterSpawn != null && mCharacterSpawn.LightObject != null)
            {
                UnityEngine.Object.DestroyImmediate(mCharacterSpawn.LightObject);
                mCharacterSpawn.LightObject         = null;
            }
            
        }
        # endregion


        # region Helper entity function
        /// <summary>
        /// The death effect is played only for Player-type entities where the dungeon allows it,
        /// and then for 5 seconds.
        /// </summary>
        public override void OnEntityDeath()
        {
            EntityLost();

            PlayDeathEffect();

            if (GetEntityType() == EntityType.Player &&
                DungeonManager.GetInstance().PlayDeathEffect())
            {
                PlayCharacterEventFx(Common.TCharacterStaticFXType.Death, 5.0f);
            }
        }

        /// <summary>
        /// The user is the entity in slot 0. It is false if that entity is not a UserEntity, if it
        /// is this player, or if the attack-mode rules refuse.
        /// </summary>
        public bool UserCanAttack()
        {
            UserEntity                  player = EntityManager.GetInstance().GetEntity(0) as UserEntity;

            if (player == null)
            {
                return false;
            }

            if (player.GetSlot() == GetSlot())
            {
                return false;
            }


            if (AttackModeManager.EntityCanBeAttacked(player, this))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the head text one line at a time: title icon, a team icon when the team name
        /// equals the player's own name, the team line, the guild line, and finally the styled
        /// name. It is empty when there are no bars.
        /// </summary>
        public override string  BuildHeadInfoString()
        {
            
            if (mBars == null)
            {
                return string.Empty;
            }
            System.Text.StringBuilderEx tmpStringBuilder = new System.Text.StringBuilderEx();
            if (!string.IsNullOrEmpty(mBars.mTiltle))
            {
                tmpStringBuilder.AppendFormat(mBars.mTiltleIcon);
                tmpStringBuilder.Append("\n");
            }

            if ( !string.IsNullOrEmpty(mBars.mTeamName) && mBars.mTeamName ==  mBars.mShowName )
            {
                tmpStringBuilder.Append("<I=1,27,32>#ui_icon_1:zudui</I>");
            }

            if (!string.IsNullOrEmpty(mBars.mTeamName))
            {
                tmpStringBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("WhosTeam"), mBars.mTeamName);
                tmpStringBuilder.Append("\n");
            }

            if (!string.IsNullOrEmpty(mBars.mGuildName))
            {
                tmpStringBuilder.AppendFormat("<S=TextGuild>{0}</S>\n", mBars.mGuildName);
            }
            
            tmpStringBuilder.Append(GetPlayerDescriptionName());
            return tmpStringBuilder.ToString();
        }




        /// <summary>
        /// Camp 3 labels friendly players Red and others Blue, and camp 4 the reverse. Any other
        /// value adds no label. A second camp value from 1 to 4 adds its camp icon.
        /// </summary>
        public string GetPlayerDescriptionName()
        {
            System.Text.StringBuilderEx tmpStringBuilder = new System.Text.StringBuilderEx();
            uint        myCampValue = Singleton<BattlefieldManager>.GetInstance().mBattlefieldCampValue;
	        switch (myCampValue)
	        {
	        case 3:
		        if (m_FriendShipType == BattleModule.EmFriendShipType.EmFriendly)
		        {
			        tmpStringBuilder.Append (GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleRedCamp"));
		        }
		        else
		        {
			        tmpStringBuilder.Append (GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleBlueCamp"));
		        }
		        break;
	        case 4:
		        if (m_FriendShipType == BattleModule.EmFriendShipType.EmFriendly)
		        {
			        tmpStringBuilder.Append (GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleBlueCamp"));
		        }
		        else
		        {
			        tmpStringBuilder.Append (GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleRedCamp"));
		        }
		        break;
	    }

        if (this.mSSCampType > 0 && this.mSSCampType < 5)
        {
            tmpStringBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCampIconHead"), this.mSSCampType.ToString());
        }

        // Style order: the local user, then enemy, then friendly. Anyone else is marked as an
        // enemy only when the local user's second camp differs from theirs.
        nameStyle = "NameOtherPlayer";

        if (IsUser())
        {
            nameStyle = "NameMinePlayer";
        }
        else
        {
            switch (m_FriendShipType)
            {
                case BattleModule.EmFriendShipType.EmEnemy:
                    nameStyle = "NameRedPlayer";
                    break;

                case BattleModule.EmFriendShipType.EmFriendly:
                    nameStyle = "NameTeamPlayer";
                    break;

                default:
                    UserEntity entityUser = EntityManager.GetInstance().GetUserEntity();

                    if ( (entityUser != null) && (entityUser.mSSCampType != this.mSSCampType))
                    {
                        nameStyle = "NameEnimyPlayer";
                    }
                    break;
            }
        }

        tmpStringBuilder.AppendFormat("<S={0}>{1}</S>", nameStyle, mBars.mShowName);

        if (mBars != null && mBars.isVipMember)
        {
            tmpStringBuilder.Append("<I=1,32,32>#ui_icon_1:yueka</I>");
        }


        // A VIP level of "255" shows the plain VIP icon and "0" shows none. Any other value picks
        // a numbered icon, so "3" gives "#vip:vip3".
        if (!string.IsNullOrEmpty(mBars.mVipLevel))
        {
            if (mBars.mVipLevel.Equals("255"))
            {
                tmpStringBuilder.AppendFormat("<I=1,72,34>#vip:vip</I>");
            }
            else if (!mBars.mVipLevel.Equals("0"))
            {
                tmpStringBuilder.AppendFormat("<I=1,80,34>#vip:vip{0}</I>", mBars.mVipLevel);
            }
        }

        return tmpStringBuilder.ToString();
        }

        /// <summary>
        /// Returns an empty string whatever the maximum HP is.
        /// </summary>
        private string GetHPName()
        {
            string      smallString         = string.Empty;

            if (mBars.mMaxHP == 0)
            {
                return smallString;
            }

            return smallString;
        }



        /// <summary>
        /// Skips unchanged values and ignores values outside 0 to 5, which also leaves existing
        /// effects in place. An accepted value is stored and the old quality effect is cleared.
        /// Then 5 adds no effect and 0 to 4 adds its own, so 3 gives quality 3 with effect 3.
        /// </summary>
        public void FlushMaxEquipQuality(int maxEquipQuality)
        {
	        if ((int)this.mMaxEquipQuality == maxEquipQuality)    //相同则不更新
            {
		        return;
	        }

	        if (maxEquipQuality >= 0 && maxEquipQuality <= 5)
            {
                mMaxEquipQuality 	= (Common.TServerItemClass)maxEquipQuality;

		    }
            else
            {
		        return;
	        }

            this.ClearEquipQualityStaticFX();

	        if (maxEquipQuality == 5)
            {
		        return;
	        }
            
            this.AddEquipQualityStaticFX(maxEquipQuality > 4 ? 4 : maxEquipQuality);
        }



        #endregion

        #region Function using message

        # region Visual Property Update
        /// <summary>
        /// Passes the property value, cast to int, to SetSpecialBattleStatus. No level is stored
        /// here.
        /// </summary>
        public override void UpdateVisualLevel(uint gameCycle, long prop)
        {
            SetSpecialBattleStatus((int)prop);
        }
        #endregion
            #endregion
    }
}
