/*
 * Keeps the shaders of one loaded bundle and a list of the shader names found in it. Setting
 * ShaderAssetex loads all of the loader's assets once. AddShaderName then searches that array by
 * name and records each match; at quality level 2 or above it also caps the shader's maximumLOD at
 * 100. HaveHaderName reports whether a name was recorded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
class ShaderManager : Singleton<ShaderManager>
{
    public List<string> mShaderNames;
    UnityEngine.Object[] mAllShader;

    private Loader mShaderAssetex;

    public ShaderManager()
    {
        mShaderNames = new List<string>();
    }

    public Loader ShaderAssetex
    {
        // A null value is ignored, so the previous loader and asset array stay in place.
        set
        {
            if (value != null)
            {
                mShaderAssetex = value;
                mAllShader = mShaderAssetex.LoadAll();
            }
        }
    }

    /// <summary>
    /// A name is added only when it matches a Shader asset, so nothing is added before the setter
    /// has run. The list is not deduplicated: repeated calls, or several assets with the same name,
    /// add the name once per match.
    /// </summary>
    public void AddShaderName(string shaderName)
    {
        Shader shader = null;
        if (mAllShader != null && mAllShader.Length > 0)
        {
            for (int i = 0; i < mAllShader.Length; i++ )
            {
                shader = mAllShader[i] as Shader;
                if (shader != null && mAllShader[i].name == shaderName)
                {
                    if (HardWareQuality.CurQualityLevel >= 2)
                    {
                        shader.maximumLOD = 100;
                    }
                    mShaderNames.Add(shaderName);
                }
            }
        }
    }

    public bool HaveHaderName(string shaderName)
    {
        for (int n = mShaderNames.Count, i = 0; i < n; ++i)
        {
            if (mShaderNames[i] == shaderName)
            {
                return true;
            }       
        }

        return false;
    }
}
