/*
 * Pairs an instantiated effect GameObject with the WWWLoader dependencies it needs. The
 * constructor adds one to each loader's WWWLoaderRefCount. Destroy destroys the object, subtracts
 * one from each loader's count, and nulls the list, so a second Destroy call leaves the counts
 * alone.
 */
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

public class FxTplObjectData
{
	public UnityEngine.GameObject fx;
	List<WWWLoader> mLoaders = new List<WWWLoader>();
	public FxTplObjectData(List<Loader> dependencyLoaders)
	{
        if (null != dependencyLoaders)
        {
            // 0 is fx path's loader
            for (int i = 1, icount = dependencyLoaders.Count; i < icount; i++)
            {
                var loader = dependencyLoaders[i] as WWWLoader;

                // loader 释放之后会被设置成 null
                if (null == loader)
                    continue;
                // Only loaders counted here are stored, so Destroy undoes exactly these
                // increments.
                loader.WWWLoaderRefCount += 1;
                mLoaders.Add(loader);
            }
        }
	}
	public void Destroy()
	{
		if (null != fx)
		{
			UnityEngine.Object.Destroy(fx);
			fx = null;
		}
		if (null != mLoaders)
		{
			for (int i = 0, icount = mLoaders.Count; i < icount; i++)
			{
				if (null == mLoaders[i])
					continue;
				mLoaders[i].WWWLoaderRefCount -= 1;
			}
			mLoaders.Clear();
			mLoaders = null;
		}
	}

}
