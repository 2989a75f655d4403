// Stand-in for the NGUI plug-in's UISpriteAnimation: steps its sprite through the atlas sprites named with its prefix over the frames.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public string namePrefix = "";
    public bool loop = true;

    UISprite mSprite;
    float mDelta;
    int mIndex;
    bool mActive = true;
    readonly List<string> mSpriteNames = new List<string>();
    string mBuiltFor;

    void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        mBuiltFor = namePrefix;
        if (mSprite == null || mSprite.atlas == null) return;
        foreach (UISpriteData s in mSprite.atlas.spriteList)
            if (s != null && (string.IsNullOrEmpty(namePrefix) || s.name.StartsWith(namePrefix)))
                mSpriteNames.Add(s.name);
        mSpriteNames.Sort();
    }

    void Update()
    {
        if (mBuiltFor != namePrefix || mSpriteNames.Count == 0) RebuildSpriteList();
        if (!mActive || mSpriteNames.Count < 2 || framesPerSecond <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (rate < mDelta)
        {
            mDelta -= rate;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = loop;
            }
            // Unlike NGUI, which by default also makes the sprite pixel-perfect on each new frame,
            // only the sprite name changes here.
            if (mActive) mSprite.spriteName = mSpriteNames[mIndex];
        }
    }
}
