/*
 * Base component for NGUI widgets that adds an emphasis effect, tween playback and activation
 * helpers. The effect is cloned on demand from one static template registered with
 * InitBreathEffect, fitted over the widget's first child UISprite, and toggled by EnableEmphasize
 * and CancelEmphasize. On destroy the effect is hidden before subclasses get OnExWidgetDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExUIWidget : MonoBehaviour
{
    [HideInInspector]
    public int data = 0;
    //显示宽度像素
    public int width = 0;
    //显示高度像素
    public int height = 0;
    //强调反光特效
    public GameObject mEmphasiseEffect;
    //静态effect组件
    protected static GameObject mStaticEffect;

    /// <summary>
    /// The template is deactivated so only clones are shown. Until this is called with an object,
    /// EnableEmphasize does nothing.
    /// </summary>
    public static void InitBreathEffect(GameObject effectGo)
    {
        mStaticEffect = effectGo;
        if (mStaticEffect != null)
            mStaticEffect.SetActive(false);
    }

    //获取特效克隆体并与父按钮绑定显示
    protected GameObject GetEmphasizeClone()
    {
        if (mStaticEffect == null)
            return null;
        GameObject go = GameObject.Instantiate(mStaticEffect) as GameObject;
        if (go == null)
        {
            return null;
        }
        go.name = gameObject.name + "_emEffect";
        InitEmphasizeEffect(ref go);

        return go;
    }
    /// <summary>
    /// Takes the clone by ref because it destroys it and nulls the caller's variable in two cases:
    /// when the widget has no UISprite, or when the particle has zero width or height. The second
    /// check also keeps the scale division below from dividing by zero.
    /// </summary>
    protected void InitEmphasizeEffect(ref GameObject effect)
    {
        if (effect == null)
            return;
        effect.SetActive(true);
        UISprite sprite = gameObject.GetComponentInChildren<UISprite>();
        //没UISprite则返回
        if (sprite == null)
        {
            GameObject.Destroy(effect);
            effect = null;
            return;
        }
        UIParticleSystem particle = effect.GetComponentInChildren<UIParticleSystem>();
        if (particle == null || particle.width == 0 || particle.height == 0)
        {
            GameObject.Destroy(effect);
            effect = null;
            return;
        }
        //挂在同一个父节点
        effect.transform.parent = sprite.transform.parent;
        //层级+1
        particle.depth = sprite.depth + 1;
        //初始化位置
        effect.transform.localPosition = sprite.gameObject.transform.localPosition;
        //缩放,修正为原规格
        effect.transform.localScale = new Vector3((float)sprite.width / (float)particle.width,
            (float)sprite.height / (float)particle.height, 1.0f);
        //设置锚点一致
        particle.pivot = sprite.pivot;

        // Scale example: a 200x80 sprite over a 100x40 particle gives (2, 2, 1). The clone is left
        // inactive until EnableEmphasize turns it on.
        effect.SetActive(false);
    }

    //开启强调状态
    public void EnableEmphasize()
    {
        // The clone is made once and reused. If it cannot be built, nothing is shown and a later
        // call tries again.
        if (mEmphasiseEffect == null)
        {
            mEmphasiseEffect = GetEmphasizeClone();
            if (mEmphasiseEffect == null)
                return;
        }
        mEmphasiseEffect.SetActive(true);
    }
    //取消强调状态
    public void CancelEmphasize()
    {
        if (mEmphasiseEffect == null)
            return;
        mEmphasiseEffect.SetActive(false);
    }

    protected void PlayTweenEffect(List<UITweener> tweenList)
    {
        if (tweenList == null)
            return;
        int len = tweenList.Count;
        for (int i = 0; i < len; i++)
        {
            UITweener tween = tweenList[i];
            if (tween == null)
                continue;
            // Each tween restarts from its beginning and plays forward.
            tween.ResetToBeginning();
            tween.Play(true);
        }
    }

    void OnDestroy()
    {
        CancelEmphasize();
        OnExWidgetDestroy();
    }

    protected virtual void OnExWidgetDestroy()
    {
    }

    protected void activeObj(GameObject go, bool active)
    {
        if (go == null)
        {
            return;
        }
        go.SetActive(active);
    }

    public void Active(bool active)
    {
        if (gameObject == null)
        {
            return;
        }
        activeObj(gameObject, active);
    }
}
