/*
 * Scrolls the main texture offset on the attached particle system's material, or on the object's
 * own renderer material when there is none. Each axis whose speed value is positive has a timer.
 * That timer lerps the offset across the axis's from/to pair over that many seconds, then wraps or
 * stops at the end depending on loop.
 */
using UnityEngine;

public class ParticlesUVanimation : MonoBehaviour {

	public bool loop;
	public float Uspeed;
	public float Vspeed;
	public Vector2 ufromto;
	public Vector2 vfromto;
	private Vector2 uvValue;
	
	ParticleSystem partic;
	
	Material mat;
	float uoffset;
	float voffset;

	float curElapseTimeU;
	float curElapseTimeV;
	
	// Use this for initialization
	void Start () {
		uoffset = ufromto.x;
		// U starts at the first value of its range and V at the second. An axis with a
		// non-positive speed keeps this start value.
		voffset = vfromto.y;
		
		curElapseTimeU = 0;
		curElapseTimeV = 0;
		
		partic = transform.GetComponent<ParticleSystem>();
		
		if(partic)
		{
			mat = partic.renderer.material;
		}
		else
		{
			mat = transform.renderer.material;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(mat == null)
		{
			return;
		}
		
		if(Uspeed > 0)
		{
			curElapseTimeU += Time.deltaTime;
			
			if(loop)
			{
				// Uspeed is a duration in seconds. With Uspeed 2 and 2.5 s elapsed, the timer
				// wraps to 0.5 and the offset sits a quarter of the way along.
				curElapseTimeU %= Uspeed;
			}
			else
			{
				curElapseTimeU = Mathf.Clamp(curElapseTimeU, 0, Uspeed);
			}
			
			uoffset = Mathf.Lerp(ufromto.x, ufromto.y, curElapseTimeU / Uspeed);
		}
		
		if(Vspeed > 0)
		{
			curElapseTimeV += Time.deltaTime;
			
			if(loop)
			{
				curElapseTimeV %= Vspeed;
			}
			else
			{
				curElapseTimeV = Mathf.Clamp(curElapseTimeV, 0, Vspeed);
			}
			
			voffset = Mathf.Lerp(vfromto.x, vfromto.y, curElapseTimeV / Vspeed);
		}
		
		
		uvValue.Set(uoffset, voffset);
		mat.SetTextureOffset("_MainTex", uvValue);
	}
}
