/*
 * Gathers animation-effect-set sheets during loading, then preloads their effect and audio
 * templates in one pass. Sheets are registered by object or by sheet ID, and duplicates are
 * ignored. StartPreLoadAniFxSet sends every non-null sheet to FxManager and AudioManager, clears
 * the list and sets mLoadedAniFxSet. After that, further passes only discard what was registered
 * until Reset clears the flag.
 */
using System.Collections.Generic;
using T3GameClient;
using BellaZo;

public class GameResourcePreLoader : Singleton<GameResourcePreLoader>
{
    /// <summary>
    /// True after a preload pass. While it is true, StartPreLoadAniFxSet drops registered sheets
    /// without loading them.
    /// </summary>
    private bool mLoadedAniFxSet;
    private List<AnimationFxSetSheet> mPreLoadAniFxSetList;

    public GameResourcePreLoader()
    {
        Init();
    }
    /// <summary>
    /// Allows another preload pass and empties the pending list, recreating it if it is missing.
    /// </summary>
    public void Reset()
    {
        mLoadedAniFxSet = false;
        if (null == mPreLoadAniFxSetList)
        {
            mPreLoadAniFxSetList = new List<AnimationFxSetSheet>();
        }
        mPreLoadAniFxSetList.Clear();
    }
    void Init()
    {
        mLoadedAniFxSet = false;
        mPreLoadAniFxSetList = new List<AnimationFxSetSheet>();
    }
    public bool LoadedAniFxSet
    {
        get { return mLoadedAniFxSet; }
    }
    public void RegisterPreloadAniFxSet(AnimationFxSetSheet sheet)
    {
        if (null == sheet)
        {
            return;
        }
        if (mPreLoadAniFxSetList.Contains(sheet))
        {
            return;
        }
        mPreLoadAniFxSetList.Add(sheet);
    }
    /// <summary>
    /// Sheet ID 0 counts as none. The lookup result is added without a null check, and
    /// StartPreLoadAniFxSet later skips null entries.
    /// </summary>
    public void RegisterPreloadAniFxSet(int sheetId)
    {
        if (0 == sheetId)
        {
            return;
        }
        AnimationFxSetSheet sheet = SheetManager.GetInstance().GetAnimationFxSetSheet((uint)sheetId);
        if (mPreLoadAniFxSetList.Contains(sheet))
        {
            return;
        }
        mPreLoadAniFxSetList.Add(sheet);
    }
    public void StartPreLoadAniFxSet()
    {
        if (null == mPreLoadAniFxSetList)
        {
            return;
        }

        if (mLoadedAniFxSet)
        {
            mPreLoadAniFxSetList.Clear();
            return;
        }

        int count = mPreLoadAniFxSetList.Count;
        // Walks the list backwards, so preload requests go out in reverse registration order.
        for (int i = count - 1; i >= 0; i--)
        {
            AnimationFxSetSheet sheet = mPreLoadAniFxSetList[i];
            if (null == sheet)
                continue;
            RequireLoadAniFxSetResource(sheet);
        }
        mPreLoadAniFxSetList.Clear();
        mLoadedAniFxSet = true;
    }
    void PreLoadFx(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        FxManager.GetInstance().PreLoadFxTemplate(name);
    }
    void PreLoadAudio(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return;
        }
        AudioManager.GetInstance().PreLoadTemplate(name);
    }
    void RequireLoadAniFxSetResource(AnimationFxSetSheet sheet)
    {
        if (null == sheet)
            return;

        // Each sheet preloads the PSName of every non-null FX entry and at most one audio name.
        List<AnimationFxSheet> fxSheetList = sheet.FX;
        if (null != fxSheetList)
        {
            for (int i = 0; i < fxSheetList.Count; i++)
            {
                if (fxSheetList[i] == null)
                    continue;

                PreLoadFx(fxSheetList[i].PSName);
            }
        }
        AudioSheet audioSheet = sheet.Audio;
        if (null != audioSheet)
        {
            PreLoadAudio(audioSheet.AudioName);
        }
    }
}
