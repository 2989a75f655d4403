/*
 * Moves one fish toward random goals inside the swim volume of the FishTrackingPath on its parent
 * object. Start takes that parent as origin and detaches the fish, whose goals stay centred on
 * origin's position. Update runs Swim or Idle by state. UpdateRandom alone picks the next goal,
 * speed and state, and runs on arrival, on a raycast hit or when the idle timer expires.
 */
using UnityEngine;

public class Fish : MonoBehaviour 
{

	public bool raycast;
	public float minSpeed = 1.2f;
	public float maxSpeed = 3.0f;
	
	public float minIdleTime = 5.0f;
	public float maxIdleTime = 10.0f;
	
	public string animationSwim = "swim";
	public string animationIdle = "idle";
	public string animationSprint = "sprint";
	
	public float animSwimSpeed = 1.0f;
	public float animIdleSpeed = 1.0f;
	public float animSprintSpeed = 1.0f;
	
	public float minDistForSwim = 4.0f;
	private float idleTime = 10.0f;
	private float velocitySpeed = 0.0f;
	private FishTrackingPath target = null;
	private Transform origin = null;
	private Vector3 velocity;
	private Vector3 randomPush;
	private Vector3 originPush;
	private Vector3 gravPush;
	private Animation animationComponent;
	private Transform transformComponent;
	private EState state = EState.Swim;
	private float stateTime = 0;
	private AnimationState swim;
		
	private Vector3 wantedVel;
	private Vector3 wantedPos;
	private Vector3 deltaPos;

	private float deltaDist;
	private Vector3 wantedPostion;


	private enum EState
	{		
		Swim,
		Idle
	}
	
	void Start () 
	{
		InitAnimation();
		// Origin and target must be read before the parent is cleared, since the parent link is
		// the only route to them; a missing parent or FishTrackingPath makes later calls fail.
		origin = transform.parent;
		target = origin.GetComponent<FishTrackingPath>();
		transformComponent = transform;
		transform.parent = null;
		UpdateRandom();
	}

	public void UpdateRandom()
	{
		
		int count = 0;
		// Up to four tries, each overwriting wantedPos; if no try takes a branch, the last sample
		// becomes the goal while state and speed stay unchanged.
		while(count++ < 4)
		{
			wantedPos.y = Random.Range(target.lowSwimHeight, target.highSwimHeight); 
			Vector2 circle = Random.insideUnitCircle * target.circleRadius;


			wantedPos.x = circle.x + origin.position.x;
			wantedPos.z = circle.y + origin.position.z;	

			float rand = Random.Range(0.0f, 1.0f);

			deltaPos = wantedPos - transformComponent.position;
			
			deltaDist = deltaPos.magnitude;
	
			// Each try goes idle with about 30% chance; otherwise the sample is kept only if it
			// lies farther than minDistForSwim, e.g. a goal 3 units away with the default 4 is
			// retried.
			if(rand > 0.7f)
			{	
				state = EState.Idle;
				velocitySpeed = 0.0f;
				idleTime = Random.Range(minIdleTime, maxIdleTime);
				stateTime = idleTime;
				break;
			}
			else if(deltaDist > minDistForSwim) 
			{							
				state = EState.Swim;
				velocitySpeed = Random.Range(minSpeed,maxSpeed);
				stateTime = 0.0f;
				break;
			}
		}
		
	}

	void Update () 
	{
		if(animationComponent == null)
		{
			InitAnimation();
		}	

		if(state == EState.Idle)
		{
			Idle();
		
		}
		else 
		{
			Swim();			
		}
	}
	
	void Swim()
	{
		deltaPos = wantedPos - transformComponent.position;
		deltaDist = deltaPos.magnitude;

		if(deltaDist < 0.5f)
		{
			UpdateRandom();
			return;
		}
		
		velocity = deltaPos.normalized * velocitySpeed;

		transformComponent.rotation = Quaternion.LookRotation(deltaPos);
				
		float speed = velocity.magnitude;
		
		// Holds the distance covered this frame, used as the ray length so only an obstacle within
		// one step forces a new goal.
		float deltaTime = speed * Time.deltaTime;
		
		if(raycast == true && deltaTime > 0.0 && Physics.Raycast(transformComponent.position, velocity, deltaTime))
		{
			UpdateRandom();
			return ;
		}
		
		int count = 0;
		bool outOfRange = false;

		// Each pass shrinks by 0.75 every axis whose next position leaves the height band or the
		// square of half-width circleRadius around target; once flagged the loop runs all four
		// passes, so an axis can fall to 0.75^4 ≈ 0.32 of its speed, e.g. 2.0 to about 0.63.
		while(count++ < 4) 
		{
			wantedPostion = transformComponent.position + velocity * Time.deltaTime;
			
			if (wantedPostion.y > target.highSwimHeight || wantedPostion.y < target.lowSwimHeight)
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
			
		if (speed > 0.0f && animationComponent != null) 
		{
			animationComponent.Blend(animationSwim, 1.0f, 0.2f);
		}	
		
	}
	
	void Idle() 
	{			
		// The fish stays still until stateTime, set by UpdateRandom, drops below zero.
		stateTime -= Time.deltaTime;
		
		if(stateTime < 0) 
		{					
			UpdateRandom();
			return;
		}
		
		if(animationComponent != null)
		{
			animationComponent.Blend(animationSwim, 1.0f, 0.2f);
		}
		
	}

	private void InitAnimation()
	{
		animationComponent = GetComponentInChildren<Animation>();

		if(animationComponent != null && animationSwim != null) 
		{
			// Starting the clip at a random point keeps several fish from animating in step.
			animationComponent[animationSwim].normalizedTime = UnityEngine.Random.value; 
			animationComponent[animationSwim].speed = animSwimSpeed;
			animationComponent.Blend(animationSwim);
		}
	}
	
}
