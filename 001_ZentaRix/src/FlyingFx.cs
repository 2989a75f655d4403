/*
 * Moves an effect object toward random goals inside the flight volume of the FlyingFxPath on its
 * parent object, following the same wander logic as the fish but with no animation handling. Start
 * records the parent as origin, detaches the object and picks a first goal. Update runs Fly or
 * Idle by state, and UpdateRandom chooses each new goal, speed and state.
 */
using UnityEngine;

public class FlyingFx : MonoBehaviour
{

	public bool raycast;
	public float minSpeed = 1.2f;
	public float maxSpeed = 3.0f;
	
	public float minIdleTime = 5.0f;
	public float maxIdleTime = 10.0f;
	
	public float reflectBounce = 0.8f;
	
	public float minDistForFly = 4.0f;
	private float idleTime = 10.0f;
	private float velocitySpeed = 0.0f;
	private FlyingFxPath target = null;
	private Transform origin = null;
	private Vector3 velocity;
	private Vector3 randomPush;
	private Vector3 originPush;
	private Vector3 gravPush;
	private Animation animationComponent;
	private Transform transformComponent;
	private EState state = EState.Fly;
	private float stateTime = 0;
	private AnimationState swim;
	
	private Vector3 wantedVel;
	private Vector3 wantedPos;
	private Vector3 deltaPos;
	
	private float deltaDist;
	private Vector3 wantedPostion;
	
	private enum EState
	{		
		Fly,
		Idle
	}
	
	void Start () 
	{
		origin = transform.parent;
		target = origin.GetComponent<FlyingFxPath>();
		transformComponent = transform;
		// Detaching lets the object move in world space while origin's position still centres
		// every goal.
		transform.parent = null;
		UpdateRandom();
	}

	public void UpdateRandom()
	{		
		int count = 0;
		// Up to four tries: about 30% go idle, otherwise a goal is kept only if farther than
		// minDistForFly; after four misses the last sampled wantedPos stands with the old state.
		while(count++ < 4)
		{
			wantedPos.y = Random.Range(target.lowFlyHeight, target.highFlyHeight); 
			Vector2 circle = Random.insideUnitCircle * target.circleRadius;
			
			wantedPos.x = circle.x + origin.position.x;
			wantedPos.z = circle.y + origin.position.z;	
			
			float rand = Random.Range(0.0f, 1.0f);
			
			deltaPos = wantedPos - transformComponent.position;
			
			deltaDist = deltaPos.magnitude;
		
			if(rand > 0.7f)
			{	
				state = EState.Idle;
				velocitySpeed = 0.0f;
				idleTime = Random.Range(minIdleTime, maxIdleTime);
				stateTime = idleTime;
				break;
			}
			else if(deltaDist > minDistForFly) 
			{							
				state = EState.Fly;
				velocitySpeed = Random.Range(minSpeed,maxSpeed);
				stateTime = 0.0f;
				break;
			}
		}	
		
	}
	
	void Update () 
	{
		// Without an origin there is no volume to wander in, so the frame is skipped.
		if(origin == null)
		{
			return;
		}

		if(state == EState.Idle)
		{
			Idle();
		}
		else 
		{
			Fly();		
		}
	}
	
	void Fly()
	{
		deltaPos = wantedPos - transformComponent.position;
		deltaDist = deltaPos.magnitude;
		
		if(deltaDist < 0.5f)
		{
			UpdateRandom();
			return;
		}

		velocity = deltaPos.normalized * velocitySpeed;		
		// Faces the goal directly, so pitch follows height changes.
		transformComponent.LookAt(wantedPos);
				
		float speed = velocity.magnitude;
		
		float deltaTime = speed * Time.deltaTime;

		if(raycast == true && deltaTime > 0.0 && Physics.Raycast(transformComponent.position, velocity, deltaTime))
		{
			UpdateRandom();
			return ;
		}
		int count = 0;
		bool outOfRange = false;

		
		// Scales each axis leaving the height band or the square around target by 0.75 per pass,
		// at most four passes, e.g. a y speed of 3.0 can fall to about 0.95.
		while(count++ < 4) 
		{	
			wantedPostion = transformComponent.position + velocity * Time.deltaTime;
				
			if (wantedPostion.y > target.highFlyHeight || wantedPostion.y < target.lowFlyHeight)
			{
				velocity.y *= 0.75f;
				outOfRange = true;
			}
				
			if (Mathf.Abs(wantedPostion.x - target.transform.position.x) > target.circleRadius) 
			{
				velocity.x *= 0.75f;
				outOfRange = true;
			}
				
			if (Mathf.Abs(wantedPostion.z - target.transform.position.z) > target.circleRadius) 
			{
				velocity.z *= 0.75f;
				outOfRange = true;
			}
				
			if(outOfRange == false) 
			{
				break;
			}
		}


		transformComponent.Translate( velocity * Time.deltaTime, Space.World);
			
	}
	
	void Idle() 
	{			
		// Idle only waits; the object neither moves nor turns until the timer runs out.
		stateTime -= Time.deltaTime;
		
		if(stateTime < 0) 
		{					
			UpdateRandom();
			return;
		}
		

	}
	


}
