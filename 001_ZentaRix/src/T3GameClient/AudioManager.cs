/*
 * Plays sound effects, scene music and cutscene audio, loading each clip by asset name once and
 * caching it in mClips. RequestClip starts a load and creates an entry for the name in two waiting
 * tables. Until OnClipLoaded fills the cache, AudioInof objects and plain AudioSources that asked
 * for that name wait there; when the clip arrives they receive it and start playing if they were
 * asked to. The per-frame Update releases sounds whose lifetime has ended, advances each active
 * sound's delay and follow target, and carries out a pending stop of the simple source. Until
 * InitAudio runs, both volumes stay at 1. A released AudioInof has no source left, so its calls do
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using ZentaRix;
using T3GameClient;

/// <summary>
/// Sounds and music. Sounds are AudioInof objects made by asset name (clips are loaded once per
/// name) and given back when done; simple sounds play on one shared 2D source; the scene music
/// plays on its own source. Volumes are kept in the player settings: the sound volume as it
/// is (T3SS.AUDIO), the music volume as 1 minus it (T3SS.MUSIC). While the sound is switched
/// off, or while any key (voice chat) holds it, sounds are paused.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    /// <summary>
    /// One positioned sound: its own object with an AudioSource. Play and stop requests made
    /// before the clip has loaded are applied when it arrives.
    /// </summary>
    public class AudioInof : Instance
    {
        private AudioSource mSource = null;
        private string mAudioName = string.Empty;
        private bool mLoop = false;
        /// <summary>
        /// mWantPlay records a play request and mDelay its remaining wait. Together they let
        /// SetClip or Update carry out a request that was made before the clip arrived or before
        /// the delay ran out.
        /// </summary>
        private bool mWantPlay = false;
        private float mDelay = 0f;
        private Transform mFollow = null;

        /// <summary>
        /// Set for a sound made only to load its clip: it is given back as soon as the clip is there.
        /// </summary>
        public bool mRemoveSelfWhenLoadFinished = false;

        public string AudioName
        {
            get { return mAudioName; }
        }

        public bool Loop
        {
            get { return mLoop; }
        }

        public void Init(string audioName, Vector3 pos, int playLayer)
        {
            mAudioName = audioName;
            mLoop = false;
            mWantPlay = false;
            mDelay = 0f;
            mFollow = null;
            mRemoveSelfWhenLoadFinished = false;
            GameObject go = new GameObject("audio_" + audioName);
            Cast(go, false);
            mSource = go.AddComponent<AudioSource>();
            mSource.playOnAwake = false;
            // The low byte of playLayer is inverted into AudioSource.priority, where a lower
            // number means more important. For example, playLayer 10 gives 245, and 300 (low byte
            // 44) gives 211.
            mSource.priority = Mathf.Clamp(255 - (playLayer & 0xff), 0, 255);
            Pos = pos;
        }

        public void SetClip(AudioClip clip)
        {
            if (mSource == null)
            {
                return;
            }
            mSource.clip = clip;
            // A clip that arrives while a delay is still running is only stored; Update starts the
            // sound when the delay ends.
            if (mWantPlay && mDelay <= 0f)
            {
                StartSource();
            }
        }

        public void PlayAudio(bool loop, float delay)
        {
            mLoop = loop;
            mWantPlay = true;
            mDelay = delay;
            // A positive delay is left for Update to count down. With no clip yet, StartSource
            // does nothing and SetClip starts the sound later.
            if (mDelay <= 0f)
            {
                StartSource();
            }
        }

        public void StopAudio()
        {
            mWantPlay = false;
            mDelay = 0f;
            if (mSource != null)
            {
                mSource.Stop();
            }
        }

        public bool IsPlaying()
        {
            // A requested sound that is still waiting for its delay or its clip counts as playing.
            // This keeps AudioManager.Update from releasing an until-end sound before it has even
            // started.
            if (mWantPlay && (mDelay > 0f || mSource == null || mSource.clip == null))
            {
                return true;
            }
            return mSource != null && mSource.isPlaying;
        }

        public void Follow(Transform target)
        {
            mFollow = target;
        }

        public void SetVolume(float volume)
        {
            if (mSource != null)
            {
                mSource.volume = volume;
            }
        }

        public void SetPause(bool pause)
        {
            if (mSource == null)
            {
                return;
            }
            if (pause)
            {
                mSource.Pause();
            }
            else if (mWantPlay && mDelay <= 0f && mSource.clip != null)
            {
                mSource.Play();
            }
        }

        /// <summary>
        /// AudioManager.Update calls this every frame for each active sound; a followed transform
        /// moves the sound along with it.
        /// </summary>
        public void Update(float deltaTime)
        {
            if (mFollow != null)
            {
                Pos = mFollow.position;
            }
            if (mWantPlay && mDelay > 0f)
            {
                mDelay -= deltaTime;
                if (mDelay <= 0f)
                {
                    StartSource();
                }
            }
        }

        private void StartSource()
        {
            if (mSource == null || mSource.clip == null)
            {
                return;
            }
            mSource.loop = mLoop;
            mSource.Play();
        }

        public override void Reset()
        {
            // The object that UnCast hands back is destroyed together with its AudioSource, and
            // then every field returns to its initial value.
            GameObject go = UnCast();
            if (go != null)
            {
                GameObject.Destroy(go);
            }
            base.Reset();
            mSource = null;
            mAudioName = string.Empty;
            mLoop = false;
            mWantPlay = false;
            mDelay = 0f;
            mFollow = null;
            mRemoveSelfWhenLoadFinished = false;
        }
    }

    /// <summary>
    /// A sound to be released automatically: after mRemainTime seconds, or, when mUntilEnd is set,
    /// once IsPlaying turns false.
    /// </summary>
    private class TimedAudio
    {
        public AudioInof mInfo;
        public float mRemainTime;
        public bool mUntilEnd;
    }

    private GameObject mRoot = null;
    private AudioSource mMusicSource = null;
    private AudioSource mSimpleSource = null;
    private string mSceneMusic = string.Empty;
    private bool mMusicPaused = false;
    /// <summary>
    /// Seconds left before the simple source is stopped; -1 means no stop is pending.
    /// </summary>
    private float mSimpleStopDelay = -1f;

    private float mAudioVolume = 1f;
    private float mMusicVolume = 1f;
    private bool mAudioOn = true;
    /// <summary>
    /// Each key that holds the sound off appears at most once, and sounds stay paused while the
    /// list is non-empty.
    /// </summary>
    private List<string> mPauseKeys = new List<string>();

    private Dictionary<string, AudioClip> mClips = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Both tables get an entry for a name when its load starts. While that entry exists the load
    /// counts as pending, and OnClipLoaded removes it once the clip is there.
    /// </summary>
    private Dictionary<string, List<AudioInof>> mWaitingForClip = new Dictionary<string, List<AudioInof>>();
    private Dictionary<string, List<AudioSource>> mWaitingSources = new Dictionary<string, List<AudioSource>>();
    private List<AudioInof> mActiveAudio = new List<AudioInof>();
    private List<TimedAudio> mTimedAudio = new List<TimedAudio>();
    /// <summary>
    /// Cutscene sources played through PlayCinemaAudio, kept here so ClearAllCinemaAudio can stop
    /// all of them.
    /// </summary>
    private List<AudioSource> mCinemaSources = new List<AudioSource>();

    public AudioManager()
    {
        // The root object and the music and simple sources on it stay alive across scene loads.
        mRoot = new GameObject("_AudioManager");
        GameObject.DontDestroyOnLoad(mRoot);
        mMusicSource = mRoot.AddComponent<AudioSource>();
        mMusicSource.loop = true;
        mMusicSource.playOnAwake = false;
        mSimpleSource = mRoot.AddComponent<AudioSource>();
        mSimpleSource.playOnAwake = false;
    }

    public void InitAudio()
    {
        InitMusicValume();
        float audioVolume = mAudioVolume;
        if (Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysSettingConfigFloat(SysSetPlayerPrefsManager.T3AudioKey, ref audioVolume))
        {
            mAudioVolume = Mathf.Clamp01(audioVolume);
        }
        ApplyAudioVolume();
    }

    public void InitMusicValume()
    {
        // The music volume is stored inverted, so a stored 0.3 gives a volume of 0.7. When the
        // read reports failure, the volume is left unchanged.
        float storedMusic = 1f - mMusicVolume;
        if (Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysSettingConfigFloat(SysSetPlayerPrefsManager.T3MusicKey, ref storedMusic))
        {
            mMusicVolume = Mathf.Clamp01(1f - storedMusic);
        }
        mMusicSource.volume = mMusicVolume;
    }

    public int GetEntityTypeFxWeight(EntityType entityType)
    {
        return Singleton<FxManager>.GetInstance().GetEntityTypeFxWeight(entityType);
    }

    public float GetAudioVolume()
    {
        return mAudioVolume;
    }

    public void ChangeAudioVolume(float volume)
    {
        mAudioVolume = Mathf.Clamp01(volume);
        // The volume is saved as text through ToString.
        Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysSettingConfig(SysSetPlayerPrefsManager.T3AudioKey, mAudioVolume.ToString());
        ApplyAudioVolume();
    }

    public float GetSceneMusicVolume()
    {
        return mMusicVolume;
    }

    public void ChangeSceneMusicVolume(float volume, bool save)
    {
        mMusicVolume = Mathf.Clamp01(volume);
        mMusicSource.volume = mMusicVolume;
        // With save false, the change is heard but not stored, so the next InitMusicValume brings
        // back the saved level.
        if (save)
        {
            Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysSettingConfig(SysSetPlayerPrefsManager.T3MusicKey, (1f - mMusicVolume).ToString());
        }
    }

    public bool IsAudioPause()
    {
        return !mAudioOn || mPauseKeys.Count > 0;
    }

    public void SwitchAudio(bool on)
    {
        mAudioOn = on;
        ApplyPause();
    }

    /// <summary>
    /// Holds the sound off under key until the same key switches it on again.
    /// </summary>
    public void SwitchAudio(string key, bool on)
    {
        if (on)
        {
            // Only this key is dropped; any other keys still hold the sound paused.
            mPauseKeys.Remove(key);
        }
        else if (!mPauseKeys.Contains(key))
        {
            mPauseKeys.Add(key);
        }
        ApplyPause();
    }

    public void PreLoadTemplate(string audioName)
    {
        RequestClip(audioName);
    }

    public AudioInof CreateAudioInfo(string audioName, Vector3 pos, int playLayer)
    {
        if (string.IsNullOrEmpty(audioName))
        {
            return null;
        }
        AudioInof info = new AudioInof();
        info.Init(audioName, pos, playLayer);
        info.SetVolume(mAudioVolume);
        mActiveAudio.Add(info);
        // When RequestClip returns null, an entry for the name always exists in mWaitingForClip,
        // so the indexer below finds a list.
        AudioClip clip = RequestClip(audioName);
        if (clip != null)
        {
            info.SetClip(clip);
        }
        else
        {
            mWaitingForClip[audioName].Add(info);
        }
        return info;
    }

    /// <summary>
    /// A sound that is given back by itself after lifeTime seconds, or, with a negative
    /// lifeTime, once it has played to its end.
    /// </summary>
    public AudioInof CreateAudioInfoWithLifeTime(string audioName, Vector3 pos, float lifeTime, int playLayer)
    {
        AudioInof info = CreateAudioInfo(audioName, pos, playLayer);
        if (info != null)
        {
            TimedAudio timed = new TimedAudio();
            timed.mInfo = info;
            timed.mRemainTime = lifeTime;
            timed.mUntilEnd = lifeTime < 0f;
            mTimedAudio.Add(timed);
        }
        return info;
    }

    public void GiveBackAudioInfo(AudioInof info, float delay = 0f)
    {
        if (info == null)
        {
            return;
        }
        // Any pending timed release is dropped first, so the same sound is never released twice.
        for (int i = 0; i < mTimedAudio.Count; ++i)
        {
            if (mTimedAudio[i].mInfo == info)
            {
                mTimedAudio.RemoveAt(i);
                break;
            }
        }
        // A positive delay turns the give-back into a timed release that Update handles.
        if (delay > 0f)
        {
            TimedAudio timed = new TimedAudio();
            timed.mInfo = info;
            timed.mRemainTime = delay;
            timed.mUntilEnd = false;
            mTimedAudio.Add(timed);
            return;
        }
        ReleaseAudio(info);
    }

    /// <summary>
    /// Plays audioName once on the shared 2D source, after delay seconds when delay is positive.
    /// </summary>
    public void PlayAudioSimple(string audioName, float delay = -1f)
    {
        if (string.IsNullOrEmpty(audioName) || IsAudioPause())
        {
            return;
        }
        // A new play cancels any stop scheduled by StopAudioSimple, so that stop does not cut the
        // new sound short.
        mSimpleStopDelay = -1f;
        PlayOnSource(audioName, mSimpleSource, delay);
    }

    /// <summary>
    /// Stops the shared 2D source now, or after delay seconds when delay is positive.
    /// </summary>
    public void StopAudioSimple(float delay)
    {
        if (delay > 0f)
        {
            mSimpleStopDelay = delay;
            return;
        }
        mSimpleStopDelay = -1f;
        mSimpleSource.Stop();
    }

    public void PlayMusic(ushort mapId, AssetPRI assetPRIType)
    {
        PBGameMapConfig mapConfig = Singleton<CMapManager>.GetInstance().GetMapConfig(mapId);
        if (mapConfig == null)
        {
            return;
        }
        ChangeSceneMusic(mapConfig.music);
    }

    public void ChangeSceneMusic(string music)
    {
        // The same music is restarted only when it is not playing, for example after
        // PauseSceneMusic.
        if (string.IsNullOrEmpty(music) || (music == mSceneMusic && mMusicSource.isPlaying))
        {
            return;
        }
        mSceneMusic = music;
        mMusicPaused = false;
        mMusicSource.Stop();
        PlayOnSource(music, mMusicSource, -1f);
    }

    public void PauseSceneMusic()
    {
        mMusicPaused = true;
        mMusicSource.Pause();
    }

    public void ContinuePlaySceneMusic()
    {
        if (!mMusicPaused)
        {
            return;
        }
        mMusicPaused = false;
        if (mMusicSource.clip != null)
        {
            mMusicSource.Play();
        }
    }

    public void LoadSceneAudio()
    {
        SceneManager sceneManager = SceneManager.GetInstance();
        SceneEx scene = sceneManager == null ? null : sceneManager.scene;
        if (scene != null)
        {
            ChangeSceneMusic(scene.GetSceneMusicConf());
        }
    }

    /// <summary>
    /// Stops the scene music and gives back every sound; onUnloaded runs afterwards.
    /// </summary>
    public void UnLoadSceneAudio(System.Action onUnloaded = null)
    {
        // The music stops and mTimedAudio is cleared first, so no timed entry still points at a
        // sound released below. The loop runs backwards because ReleaseAudio removes items from
        // mActiveAudio.
        mMusicSource.Stop();
        mMusicSource.clip = null;
        mSceneMusic = string.Empty;
        mMusicPaused = false;
        mTimedAudio.Clear();
        for (int i = mActiveAudio.Count - 1; i >= 0; --i)
        {
            ReleaseAudio(mActiveAudio[i]);
        }
        if (onUnloaded != null)
        {
            onUnloaded();
        }
    }

    public void PlayCinemaAudio(string audioClip, AudioSource audio)
    {
        if (audio == null || string.IsNullOrEmpty(audioClip))
        {
            return;
        }
        if (!mCinemaSources.Contains(audio))
        {
            mCinemaSources.Add(audio);
        }
        // A cinema source takes the sound-effect volume once, here; ApplyAudioVolume touches only
        // the simple source and the active sounds, so later volume changes do not reach it.
        audio.volume = mAudioVolume;
        PlayOnSource(audioClip, audio, -1f);
    }

    public void ClearAllCinemaAudio()
    {
        for (int i = 0; i < mCinemaSources.Count; ++i)
        {
            if (mCinemaSources[i] != null)
            {
                mCinemaSources[i].Stop();
            }
        }
        mCinemaSources.Clear();
    }

    public void Update(float deltaTime)
    {
        // The loop runs backwards because finished entries are removed during it.
        for (int i = mTimedAudio.Count - 1; i >= 0; --i)
        {
            TimedAudio timed = mTimedAudio[i];
            bool done;
            if (timed.mUntilEnd)
            {
                // A sound kept only to load its clip is never released here; OnClipLoaded gives it
                // back instead.
                done = !timed.mInfo.IsPlaying() && !timed.mInfo.mRemoveSelfWhenLoadFinished;
            }
            else
            {
                timed.mRemainTime -= deltaTime;
                done = timed.mRemainTime <= 0f;
            }
            if (done)
            {
                mTimedAudio.RemoveAt(i);
                ReleaseAudio(timed.mInfo);
            }
        }
        for (int i = 0; i < mActiveAudio.Count; ++i)
        {
            mActiveAudio[i].Update(deltaTime);
        }
        if (mSimpleStopDelay > 0f)
        {
            mSimpleStopDelay -= deltaTime;
            if (mSimpleStopDelay <= 0f)
            {
                mSimpleStopDelay = -1f;
                mSimpleSource.Stop();
            }
        }
    }

    private void ReleaseAudio(AudioInof info)
    {
        // The sound is stopped before Reset destroys its object. Removing it from the waiting list
        // keeps a clip that arrives later from touching a sound that has been reset.
        info.StopAudio();
        mActiveAudio.Remove(info);
        List<AudioInof> waiting;
        if (mWaitingForClip.TryGetValue(info.AudioName, out waiting))
        {
            waiting.Remove(info);
        }
        info.Reset();
    }

    private void ApplyAudioVolume()
    {
        mSimpleSource.volume = mAudioVolume;
        for (int i = 0; i < mActiveAudio.Count; ++i)
        {
            mActiveAudio[i].SetVolume(mAudioVolume);
        }
    }

    private void ApplyPause()
    {
        bool pause = IsAudioPause();
        for (int i = 0; i < mActiveAudio.Count; ++i)
        {
            mActiveAudio[i].SetPause(pause);
        }
        if (pause)
        {
            // The simple source is stopped rather than paused, so a one-shot sound cut off by a
            // pause does not resume when the pause ends.
            mSimpleSource.Stop();
        }
    }

    // Plays a clip on source, loading it first when needed.
    private void PlayOnSource(string audioName, AudioSource source, float delay)
    {
        AudioClip clip = RequestClip(audioName);
        if (clip == null)
        {
            // RequestClip has already created this list. When the clip arrives, OnClipLoaded
            // assigns it and calls Play straight away, without the delay.
            mWaitingSources[audioName].Add(source);
            return;
        }
        source.clip = clip;
        if (delay > 0f)
        {
            source.PlayDelayed(delay);
        }
        else
        {
            source.Play();
        }
    }

    // The clip when it is there; otherwise its load is started (once) and null comes back.
    private AudioClip RequestClip(string audioName)
    {
        AudioClip clip;
        if (mClips.TryGetValue(audioName, out clip))
        {
            return clip;
        }
        // The waiting entry also marks a load in progress, so repeated requests for a name that is
        // still pending start only one load.
        if (!mWaitingForClip.ContainsKey(audioName))
        {
            mWaitingForClip[audioName] = new List<AudioInof>();
            mWaitingSources[audioName] = new List<AudioSource>();
            LoadClip(audioName);
        }
        return null;
    }

    private void LoadClip(string audioName)
    {
        // With no asset path nothing is loaded, and the name keeps its waiting entries.
        string assetPath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(audioName);
        if (string.IsNullOrEmpty(assetPath))
        {
            return;
        }
        WWWLoaderBatch batch = BatchManager.instance.CreateBatchLoader(assetPath, null, null, AssetPRI.DownloadPRI_Common);
        if (batch == null)
        {
            return;
        }
        // The completion callback carries audioName back to OnClipLoaded.
        batch.CmpInsertElementToBatch(delegate (WWWLoaderBatch loadedBatch)
        {
            OnClipLoaded(audioName, loadedBatch);
        });
    }

    private void OnClipLoaded(string audioName, WWWLoaderBatch batch)
    {
        if (batch == null || !batch.IsBatchLoadCompleted || batch.MainLoader == null)
        {
            return;
        }
        AudioClip clip = batch.MainLoader.LoadAudio();
        if (clip == null)
        {
            return;
        }
        // The clip is cached before anyone is notified, so any RequestClip made during the
        // callbacks below finds it.
        mClips[audioName] = clip;

        List<AudioInof> waiting;
        if (mWaitingForClip.TryGetValue(audioName, out waiting))
        {
            // The key is removed before the loops, so when GiveBackAudioInfo reaches ReleaseAudio
            // it no longer finds this list, and the list is not changed while it is being walked.
            // All clips are set first, and only then are the load-only sounds given back.
            mWaitingForClip.Remove(audioName);
            for (int i = 0; i < waiting.Count; ++i)
            {
                waiting[i].SetClip(clip);
            }
            for (int i = 0; i < waiting.Count; ++i)
            {
                if (waiting[i].mRemoveSelfWhenLoadFinished)
                {
                    GiveBackAudioInfo(waiting[i]);
                }
            }
        }
        List<AudioSource> sources;
        if (mWaitingSources.TryGetValue(audioName, out sources))
        {
            mWaitingSources.Remove(audioName);
            for (int i = 0; i < sources.Count; ++i)
            {
                // A waiting source may have been destroyed in the meantime, so null ones are
                // skipped.
                if (sources[i] != null)
                {
                    sources[i].clip = clip;
                    sources[i].Play();
                }
            }
        }
    }
}
