/*
 * Tracks loaded UI resources in a list keyed by path, with a reference count per entry.
 * AddResourceInfo(path, name) creates an entry at count 1 or increments an existing one;
 * AddRefCount and CutRefCount adjust counts, and Remove drops an entry. Every lookup is a linear
 * scan: by path for bookkeeping, and by name for retrieving textures and audio clips.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One tracked resource: the path is the lookup key, the name is used to fetch assets, and either
/// asset slot may be filled.
/// </summary>
public class ResourceInfo
{
	public string							mPath;
	public string							mName;
	public int								mRefCount;	
	public Texture							mTexture;
	public AudioClip						mAudioClip;
}

public class UILoadResource
{
	private List<ResourceInfo>				mReourceList				= new List<ResourceInfo>();

	public void AddRefCount(string path)
	{
		ResourceInfo info = GetResourceInfo(path);

		if(info == null)
		{
			return;
		}
		
		info.mRefCount++;
	}
	
	/// <summary>
	/// Decrements without removing the entry, even at zero or below; the returned entry lets the
	/// caller decide whether to pass it to Remove. An unknown or empty path returns null.
	/// </summary>
	public ResourceInfo CutRefCount(string path)
	{
		ResourceInfo info = GetResourceInfo(path);

		if(info == null)
		{
            return null;
		}
		
		info.mRefCount--;
		
		return info;
	}

	public void Remove(ResourceInfo resInfo)
	{
        if (mReourceList.Contains(resInfo))
        {
            // The shared unload counter grows by 10 only when an entry is actually removed.
            UIResourceManager.mNeedUnloadResouce += 10;
            mReourceList.Remove(resInfo);
        }
    }

	public ResourceInfo AddResourceInfo(string path, string name)
	{
		ResourceInfo resourceInfo = GetResourceInfo(path);

		if(resourceInfo != null)
		{
			resourceInfo.mRefCount++;
			return resourceInfo;
		}

		resourceInfo = new ResourceInfo();
		resourceInfo.mPath = path;
		resourceInfo.mName = name;
		resourceInfo.mRefCount = 1;
		mReourceList.Add(resourceInfo);
		return resourceInfo;
	}

	/// <summary>
	/// Unlike the path overload, this inserts a caller-built entry with its count unchanged, and
	/// returns false for null or for a path already present.
	/// </summary>
	public bool AddResourceInfo(ResourceInfo resourceInfo)
	{
		if(resourceInfo == null)
		{
			return false;
		}
		
		ResourceInfo resInfo = GetResourceInfo(resourceInfo.mPath);
		
		if(resInfo != null)
		{
			return false;
		}

		mReourceList.Add(resourceInfo);

		return true;
	}
	
	public ResourceInfo GetResourceInfo(string path)
	{
		if(string.IsNullOrEmpty(path))
		{
			return null;
		}

		for(int i = 0; i < mReourceList.Count; i++)
		{
			ResourceInfo resInfo = mReourceList[i];

			bool find = string.Equals(path, resInfo.mPath);

			if(find)
			{
				return resInfo;
			}
		}

		return null;
	}

	public bool Contains(string path)
	{
		if(string.IsNullOrEmpty(path))
		{
			return false;
		}
		
		for(int i = 0; i < mReourceList.Count; i++)
		{
			ResourceInfo resInfo = mReourceList[i];
			
			bool find = string.Equals(path, resInfo.mPath);
			
			if(find)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Returns the first entry whose name matches; names are not checked for uniqueness, so with
	/// duplicates the earliest added wins.
	/// </summary>
	public Texture GetTexture(string name)
	{
		if(string.IsNullOrEmpty(name))
		{
			return null;
		}	
		
		for(int i = 0; i < mReourceList.Count; i++)
		{
			ResourceInfo resInfo = mReourceList[i];

			bool find = string.Equals(name, resInfo.mName);
			
			if(find)
			{
				return resInfo.mTexture;
			}
		}
		
		return null;
	}

	public AudioClip GetAudioClip(string name)
	{
		if(string.IsNullOrEmpty(name))
		{
			return null;
		}	
		
		for(int i = 0; i < mReourceList.Count; i++)
		{
			ResourceInfo resInfo = mReourceList[i];
			
			bool find = string.Equals(name, resInfo.mName);
			
			if(find)
			{
				return resInfo.mAudioClip;
			}
		}
		
		return null;
	}
}

public class RemoveAtlasInfo
{
	public int count;
	/// <summary>
	/// Starts at float.MaxValue, while count starts at zero.
	/// </summary>
	public float time = float.MaxValue;
}
