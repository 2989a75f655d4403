/*
 * Loads per-key shader settings from the "shader_config" XML and answers lookups by key and
 * gender. Init registers LoadShaderConfig and Clear with the config loader. Each "shard" element
 * gives a key, a resource and shared parameters. Those parameters are copied into separate female
 * and male ShaderConf objects, and optional "female" and "male" child elements then override the
 * attributes they name. Lookups scan the list in order and stop at the first matching key.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Common;
using T3GameClient;
using UnityEngine;

public class ShaderConf
{
    /// <summary>
    /// UV scroll speeds and the other fields start at neutral values in the constructor, so any
    /// attribute the XML omits leaves them unchanged.
    /// </summary>
    public float u_speed;
    public float v_speed;
    public Vector3 scale;
    public Color color;
    public Vector3 loaclOffset;
	
	public ShaderConf()
	{
        u_speed = 0;
        v_speed = 0;
        scale = Vector3.one;
        color = Color.white;
        loaclOffset = Vector3.zero;
    }

    /// <summary>
    /// Copies every field into mCopy, creating it when null; Vector3 and Color are structs, so the
    /// copy shares no state with this object. It returns true on every path.
    /// </summary>
    public bool Clone(ref ShaderConf mCopy)
    {
        if (mCopy == null)
        {
            mCopy = new ShaderConf();
        }
        mCopy.u_speed = this.u_speed;
        mCopy.v_speed = this.v_speed;
        mCopy.scale = this.scale;
        mCopy.color = this.color;
        mCopy.loaclOffset = this.loaclOffset;
        return true;
    }
}

public class WingShaderConf
{
    public string key;
    public string resource;
    public ShaderConf mMaleConf;
    public ShaderConf mFemaleConf;
}

/// <summary>
/// Holds one WingShaderConf per loaded "shard" element, in file order.
/// </summary>
class ShaderConfManager : Singleton<ShaderConfManager>
{
    List<WingShaderConf> mWingShaderConfig;
	public ShaderConfManager()
	{
        mWingShaderConfig = new List<WingShaderConf>();
	}

    /// <summary>
    /// Clear is passed as the loader's clear callback, so the list can be emptied apart from a
    /// load.
    /// </summary>
    public void Init()
    {
       Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCShader, "shader_config", LoadShaderConfig, Clear);
    }

    public void Clear()
    {
        if (mWingShaderConfig != null)
        {
            mWingShaderConfig.Clear();
        }
    }


    /// <summary>
    /// A null or empty key returns null, as does a key with no entry. Entries with duplicate keys
    /// are never reached past the first one. Any gender other than Female or Male falls back to the
    /// male settings.
    /// </summary>
    public ShaderConf GetShader(string key, ESex mGender)
    {
        if (string.IsNullOrEmpty(key) || mWingShaderConfig == null)
        {
            return null;
        }

        for (int i = 0; i < mWingShaderConfig.Count; i++)
        {
            if (mWingShaderConfig[i] == null)
            {
                continue;
            }

            if (key != mWingShaderConfig[i].key)
            {
                continue;
            }

            ShaderConf conf = null;
            if (mGender == ESex.Female)
            {
                conf = mWingShaderConfig[i].mFemaleConf;
            }
            else if (mGender == ESex.Male)
            {
                conf = mWingShaderConfig[i].mMaleConf;
            }
            else
            {
                conf = mWingShaderConfig[i].mMaleConf;
            }
            return conf;
        }

        return null;
    }

    /// <summary>
    /// Returns string.Empty rather than null when the key is empty or unknown.
    /// </summary>
    public string GetShaderResource(string key)
    {
        if (string.IsNullOrEmpty(key) || mWingShaderConfig == null)
        {
            return string.Empty;
        }

        for (int i = 0; i < mWingShaderConfig.Count; i++)
        {
            if (key == mWingShaderConfig[i].key)
            {
                return mWingShaderConfig[i].resource;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Applies only the attributes present on the reader's current element, leaving other fields as
    /// they were. A speed that fails to parse becomes 0. Scale and offset need exactly three
    /// comma-separated invariant-culture numbers, and color needs exactly four integers scaled by
    /// 1/255 (for example "255,128,0,255" gives about 1, 0.502, 0, 1). A wrong count is ignored,
    /// but a malformed number makes Convert throw.
    /// </summary>
    private bool LoadEffectParam(XmlReader reader, ref ShaderConf rConf)
    {
        if (reader == null || rConf == null)
        {
            return false;
        }
        if (reader.GetAttribute("u_speed") != null)
        {
            float _speed = 0;
            float.TryParse(reader.GetAttribute("u_speed"), NumberStyles.Float, CultureInfo.InvariantCulture, out _speed);
            rConf.u_speed = _speed;
        }
        if (reader.GetAttribute("v_speed") != null)
        {
            float _speed = 0;
            float.TryParse(reader.GetAttribute("v_speed"), NumberStyles.Float, CultureInfo.InvariantCulture, out _speed);
            rConf.v_speed = _speed;
        }
        if (reader.GetAttribute("scale") != null)
        {
            string _s = reader.GetAttribute("scale");
            if (!string.IsNullOrEmpty(_s))
            {
                string[] _list = _s.Split(',');
                if (_list != null && _list.Length == 3)
                {
                    rConf.scale = new Vector3(Convert.ToSingle(_list[0], CultureInfo.InvariantCulture), Convert.ToSingle(_list[1], CultureInfo.InvariantCulture), Convert.ToSingle(_list[2], CultureInfo.InvariantCulture));
                }
            }
        }

        if (reader.GetAttribute("color") != null)
        {
            string _s = reader.GetAttribute("color");
            if (!string.IsNullOrEmpty(_s))
            {
                string[] _list = _s.Split(',');
                if (_list != null && _list.Length == 4)
                {
                    rConf.color = new Color(Convert.ToInt16(_list[0]) / 255.0f, Convert.ToInt16(_list[1]) / 255.0f, Convert.ToInt16(_list[2]) / 255.0f, Convert.ToInt16(_list[3]) / 255.0f);
                }
            }
        }
        if (reader.GetAttribute("offset") != null)
        {
            string _s = reader.GetAttribute("offset");
            if (!string.IsNullOrEmpty(_s))
            {
                string[] _list = _s.Split(',');
                if (_list != null && _list.Length == 3)
                {
                    rConf.loaclOffset = new Vector3(Convert.ToSingle(_list[0], CultureInfo.InvariantCulture), Convert.ToSingle(_list[1], CultureInfo.InvariantCulture), Convert.ToSingle(_list[2], CultureInfo.InvariantCulture));
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Walks the shard's subtree and applies each "female" or "male" element's attributes on top of
    /// the shard-level defaults already cloned into rConf. Other element names are skipped. When a
    /// tag repeats, the later one overrides the earlier values.
    /// </summary>
    private bool LoadEffConf(XmlReader reader, ref WingShaderConf rConf)
    {
        if (reader == null)
        {
            return false;
        }
        if (rConf == null)
        {
            rConf = new WingShaderConf();
        }

        while (reader.Read())
        {
            if (reader.MoveToContent() != XmlNodeType.Element)
            {
                continue;
            }

            ShaderConf _bData = null;
            if (reader.Name == "female")
            {
                if (rConf.mFemaleConf == null)
                {
                    rConf.mFemaleConf = new ShaderConf();
                }
                _bData = rConf.mFemaleConf;
            }
            else if (reader.Name == "male")
            {
                if (rConf.mMaleConf == null)
                {
                    rConf.mMaleConf = new ShaderConf();
                }
                _bData = rConf.mMaleConf;
            }
            else
            {
                continue;
            }

            if (_bData == null)
            {
                continue;
            }
            LoadEffectParam(reader, ref _bData);
        }

        return true;
    }



    /// <summary>
    /// Clears the list before parsing, so each load replaces the earlier contents instead of adding
    /// to them.
    /// </summary>
    void LoadShaderConfig(string xmlText)
    {
        if (mWingShaderConfig == null)
        {
            mWingShaderConfig = new List<WingShaderConf>();
        }
        else
        {
            mWingShaderConfig.Clear();
        }
        XmlReader objReader = XmlReader.Create(new StringReader(xmlText));
        if (objReader == null)
        {
            return;
        }
        while (objReader.Read())
        {
            if (objReader.MoveToContent() == XmlNodeType.Element && objReader.Name == "shard")
            {
                // A shard with no attributes is skipped entirely, including any female or male
                // children it has.
                if (!objReader.HasAttributes)
                {
                    continue;
                }

                WingShaderConf _data = new WingShaderConf();
                ShaderConf _bData = new ShaderConf();
                if (objReader.GetAttribute("key") != null)
                {
                    _data.key = objReader.GetAttribute("key");
                }
                if (objReader.GetAttribute("resource") != null)
                {
                    _data.resource = objReader.GetAttribute("resource");
                }

                // Shard attributes must be read while the reader is still on the shard element,
                // which is before ReadSubtree moves it into the children.
                LoadEffectParam(objReader, ref _bData);
                ShaderConf _FemaleData = new ShaderConf();
                ShaderConf _MaleData = new ShaderConf();
                _bData.Clone(ref _FemaleData);
                _bData.Clone(ref _MaleData);
                _data.mFemaleConf = _FemaleData;
                _data.mMaleConf = _MaleData;
                // The subtree reader reads through the outer reader, so when LoadEffConf finishes,
                // objReader is left at the end of this shard and the outer loop resumes after it.
                XmlReader mChildReader = objReader.ReadSubtree();
                if (mChildReader != null)
                {
                    LoadEffConf(mChildReader, ref _data);
                }
                if (mWingShaderConfig != null)
                {
                    mWingShaderConfig.Add(_data);
                }
            }
        }
        objReader.Close();
    }
}
