/*
 * Base for template controllers that run in edit mode too. Width, Height and every subclass setter
 * skip unchanged values and otherwise call MarkValuesChange. That call runs the subclass's
 * OnValuesChange immediately to push the stored values onto the child widgets.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
abstract public class UITemplateController : MonoBehaviour
{
	[HideInInspector][SerializeField]
	protected int _Width = 600;
	[HideInInspector][SerializeField]
	protected int _Height = 60;

	public int Width
	{
		get
		{
			return _Width;
		}

		set
		{
			if (value == _Width) return;
			_Width = value;
			MarkValuesChange();
		}
	}

	public int Height
	{
		get
		{
			return _Height;
		}

		set
		{
			if (value == _Height) return;
			_Height = value;
			MarkValuesChange();
		}
	}

	/// <summary>
	/// Default size limits, which subclasses override from their own widgets.
	/// </summary>
	public virtual int minWidth { get { return 0; } }
	public virtual int maxWidth { get { return 99999; } }
	public virtual int minHeight { get { return 0; } }
	public virtual int maxHeight { get { return 99999; } }

    public Dictionary<string, string> UIParams = new Dictionary<string, string>();
    public bool HasParam(string param)
    {
        return UIParams.ContainsKey(param);
    }
    /// <summary>
    /// A missing key yields null, not the empty string, because TryGetValue overwrites result with
    /// its default.
    /// </summary>
    public string GetParamValue(string param)
    {
        string result = "";
        UIParams.TryGetValue(param, out result);
        return result;
    }

    /// <summary>
    /// Runs synchronously, so a setter has applied its change to the widgets by the time it
    /// returns.
    /// </summary>
    protected void MarkValuesChange()
	{
		OnValuesChange();
	}

	abstract protected void OnValuesChange();
}
