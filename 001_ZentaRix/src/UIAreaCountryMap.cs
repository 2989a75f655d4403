/*
 * Builds the country-selection part of the world map. On Awake the parent asks MapMarkManager how
 * many country maps exist, attaches a CountryMapItem to each child at Window/map0, Window/map1 and
 * so on, and hands each item its index. Each item looks up its CCountryCfg by that index and shows
 * the configured name. When the item's button is clicked, it starts travel through
 * UIAreaWorldMap.WhereGoStart with the config's link_event.
 */
using UnityEngine;
using T3GameClient;

/// <summary>
/// 国家地图父类
/// </summary>
public class UIAreaCountryMap : MonoBehaviour
{
    private void Awake()
    {
        int count = Singleton<MapMarkManager>.GetInstance().GetCountryMapNum();

        // {0} takes the loop index, so index 2 targets the child Window/map2.
        string path = "Window/map{0}"; //方便处理

        //获取每个子物体的mapindex
        for (int i = 0; i < count; i++)
        {
            CountryMapItem item = ObjectCommon.AddChildComponent<CountryMapItem>(gameObject, string.Format(path, i.ToString()));
            if (item != null)
            {
                item.SetMapIndex(i);
            }
        }       
    }
}

/// <summary>
/// 父物体下每个单独背景+寻路按钮
/// </summary>
public class CountryMapItem : MonoBehaviour
{
    private UIButton mGoBtn;
    private UILabel mNameLabel;

    private CCountryCfg mCfg;

    /// <summary>
    /// Stays -1 until SetMapIndex runs; until then mCfg is null, so a click does nothing.
    /// </summary>
    private int mIndex = -1;

    private void Awake()
    {
        mGoBtn = gameObject.GetComponent<UIButton>();
        if (mGoBtn != null)
        {
            EventDelegate.Set(mGoBtn.onClick, WhereGoClick);
        }

        mNameLabel = ObjectCommon.GetChildUILabel(gameObject, "Label");
    }

    public void SetMapIndex(int index)
    {
        mIndex = index;
        FlushData();
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    private void FlushData()
    {
        mCfg = Singleton<MapMarkManager>.GetInstance().GetCountryCfg(mIndex);
        if (mNameLabel != null && mCfg != null)
        {
            mNameLabel.text = mCfg.m_name;
        }
    }

    /// <summary>
    /// 前往按钮
    /// </summary>
    private void WhereGoClick()
    {
        if (mCfg == null)
        {
            return;
        }

        UIAreaWorldMap.WhereGoStart(mCfg.link_event);
    }
}
