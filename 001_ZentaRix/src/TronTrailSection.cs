/*
 * Holds one trail sample: a position, its up direction and a time.
 */
using UnityEngine;

class TronTrailSection
{
	//每个点记录这个
	public Vector3 point;
	public Vector3 upDir;
	public float time;

	public TronTrailSection()
	{
	}
	
	public TronTrailSection(Vector3 p,float t)
	{
		point = p;
		time = t;
	}
}
