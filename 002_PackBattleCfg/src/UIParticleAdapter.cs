/*
 * Keeps the particle systems and trail renderers under this object drawn in step with the NGUI UI
 * around them. On Awake it finds the nearest ancestor UIPanel and a widget on the direct parent,
 * then collects the child renderers. Enabling registers the component with the panel through
 * AddUISort, and disabling or destroying removes it. UpdateSortUI sets every material's render
 * queue just after or just before the parent widget's draw call. UpdateMaskArea passes the panel's
 * clip rectangle to the particle materials as _MyClip when the panel soft-clips.
 */
using UnityEngine;

public class UIParticleAdapter : MonoBehaviour
{	
	private UIPanel panel;
	private UIWidget widgetInFrontOfMe;
	public ParticleSystem[] particles; 
    public TrailRenderer[] trailRenders;
	public bool m_AddQueue = true;
    public bool IsMask = true;

	Vector3 leftTop = new Vector3(0,0,0);
	Vector3 rightButtom = new Vector3(0,0,0);
	
	void Awake()
	{
		Init();

		// Only children active at this point are collected; systems added later are not seen.
		particles = this.GetComponentsInChildren<ParticleSystem>();
        trailRenders = this.GetComponentsInChildren<TrailRenderer>();

	}

	// Use this for initialization
	void Start () 
	{
	}
	
	void OnEnable()
	{
		if( panel != null )
        {
            panel.AddUISort( this );
            // The mask is only computed on enable, so a panel that moves or resizes later needs
            // UpdateMaskArea called again.
            if (IsMask && panel.clipping == UIDrawCall.Clipping.SoftClip)
            {
                UpdateMaskArea();
            }
        }
	}
	
	void OnDisable()
	{
		RemoveSortUI();
	}
	
	public void UpdateSortUI()
	{
		if( widgetInFrontOfMe == null || widgetInFrontOfMe.drawCall == null )
			return;

		// One above the parent widget's draw call puts the effects in front of it; with m_AddQueue
		// false the net offset is -1, behind it. For a queue of 3000 this gives 3001 or 2999.
		int queue = widgetInFrontOfMe.drawCall.renderQueue + 1;

		if( m_AddQueue == false)
		{
			queue -= 2;
		}
		
		if( particles != null )
		{
			for( int i = 0;i < particles.Length;i++ )
			{
				if( particles[i] == null || particles[i].renderer == null || particles[i].renderer.materials == null )
					continue;
				
				// renderer.materials returns material instances owned by this renderer, so
				// changing their queue does not affect other objects that share the source
				// material.
				foreach (Material mat in particles[i].renderer.materials)
	            {
					if( mat != null)
					{
						if( mat.renderQueue != queue )
							mat.renderQueue = queue;
					}
	            }	
			}
		}

        if (trailRenders != null)
        {
            for (int i = 0; i < trailRenders.Length; i++)
            {
                if (trailRenders[i] == null || trailRenders[i].renderer == null || trailRenders[i].renderer.materials == null)
                    continue;

                foreach (Material mat in trailRenders[i].renderer.materials)
                {
                    if (mat != null)
                    {
                        if (mat.renderQueue != queue)
                            mat.renderQueue = queue;
                    }
                }
            }
        }
	}
	
	public void RemoveSortUI()
	{
		if( panel != null )
        {
            panel.RemoveUISort( this );
        }
	}
	
	public void UpdateMaskArea()
	{
		if( particles == null  )
			return;

		Vector4 v = GetClipRange();
		
		for( int i = 0;i < particles.Length;i++ )
		{
			if( particles[i] == null || particles[i].renderer == null || particles[i].renderer.sharedMaterial == null )
				continue;
			
			// The mask is written to sharedMaterial, so every renderer using that material gets
			// the same clip values.
			SetParticleMask( particles[i].renderer.sharedMaterial,v );
		}
		
	}
	
	Vector4 GetClipRange()
	{
		// Without a UI panel that has a parent, leftTop and rightButtom keep their previous
		// values, which are zero at first.
		if( panel != null && panel.usedForUI == true)
		{ 
            Transform t = panel.cachedTransform.parent;
            if ( t != null)
			{
				// NGUI orders world corners bottom-left, top-left, top-right, bottom-right, so
				// indices 1 and 3 give the top-left and bottom-right corners, which end up in the
				// UI camera's local space.
				Vector3[] corners = panel.worldCorners;
				
				//目前需要转换1,3
				for( int i = 0;i < 4;i++ )
				{
					corners[i] = panel.transform.parent.InverseTransformPoint( corners[i] );
				}
				
				leftTop.x = corners[1].x;
				leftTop.y = corners[1].y;
				rightButtom.x = corners[3].x;
				rightButtom.y = corners[3].y;
			
				leftTop = panel.transform.parent.TransformPoint(leftTop);
				rightButtom = panel.transform.parent.TransformPoint(rightButtom);
	
				leftTop = UICamera.currentCamera.transform.InverseTransformPoint( leftTop);
				rightButtom = UICamera.currentCamera.transform.InverseTransformPoint( rightButtom );
			}
		}

		// Both del and Screen.height/2 use integer division. A 1920x1080 screen gives del 200,
		// xScale 540-280=260 and yScale 960-280=680, and the x coordinates are divided by the
		// width-based yScale.
		int del = ( Screen.height - 680 )/ 2;
		
		float xScale = Screen.height/2 - del*1.4f;
		float yScale = Screen.width/2 - del*1.4f;		
		Vector4 v = new Vector4(leftTop.x / yScale, leftTop.y / xScale, rightButtom.x / yScale, rightButtom.y / xScale);
		
		return v;
	}
	
	private void SetParticleMask(Material mat, Vector4 v)
	{
		if( mat == null || panel == null )
			return;
		
		mat.SetVector("_MyClip", v);
	}
	
	private void Init()
	{
		GameObject parent = this.gameObject;
		
		while (parent != null && parent.transform.parent != null)
		{
			if (parent.transform.parent != null)
			{
				// The search starts at the parent, so a UIPanel on this object itself is not used.
				if (parent.transform.parent.gameObject.GetComponent<UIPanel>() != null)
				{
                    panel = parent.transform.parent.gameObject.GetComponent<UIPanel>();
					break;
				}
			}
			parent = parent.transform.parent.gameObject;
		}
		
		parent = this.gameObject;
		
		if (parent == null || parent.transform.parent == null)
			return;
			
		GameObject widgetobj = parent.transform.parent.gameObject;
		
		if (widgetobj == null)
			return;
		
		// Only the direct parent is checked for a widget; without one, widgetInFrontOfMe stays
		// null and UpdateSortUI does nothing.
		if (widgetobj.GetComponent<UISlicedSprite>() != null)
		{
			widgetInFrontOfMe = widgetobj.GetComponent<UISlicedSprite>();
		}
		else if (widgetobj.GetComponent<UISprite>() != null)
		{
			widgetInFrontOfMe = widgetobj.GetComponent<UISprite>();
		}
        else if (widgetobj.GetComponent<UIDynamicEffect>() != null)
        {
            widgetInFrontOfMe = widgetobj.GetComponent<UIDynamicEffect>().Sprite;
        }
	}
	
	void OnDestroy()
	{
		if (panel != null)
		{
			panel.RemoveUISort(this);
		}
	}
	
}
