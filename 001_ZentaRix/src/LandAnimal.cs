/*
 * Walks a ground animal between random goals inside the circle of the LandAnimalPath on its parent
 * object, moving it through a CharacterController so it stays on the ground. Start records the
 * parent as origin, detaches the animal and picks a first goal. Update runs Move or Idle by state:
 * Move walks on the horizontal plane toward wantedPos, Idle waits out a random time while cycling
 * idle clips. UpdateRandom sets the next goal, speed and state. InitAnimation also sets up the
 * controller, and Update retries it whenever no Animation component is found.
 */
using UnityEngine;


public class LandAnimal : MonoBehaviour 
{
	private LandAnimalPath target = null;
	private Transform origin = null;
	
	private Vector3 velocity;
	private Vector3 normalizedVelocity;
	private Transform[] objects;
	private LandAnimal[] otherBirds;
	private Animation animationComponent;
	private Transform transformComponent;
	private CharacterController chrchontroller;

	private Vector3 wantedPos;
	private Vector3 deltaPos;
	private float deltaDist;

	private EState state = EState.Move;
	private float idleTime = 0;
	private float stateTime = 0;
	private float velocitySpeed = 0.0f;

	public float minSpeed = 1.2f;
	public float maxSpeed = 3.0f;
	
	public float minIdleTime = 5.0f;
	public float maxIdleTime = 10.0f;
	
	public float minDistForMove = 1.5f;
	
	/// <summary>
	/// Chance per try in UpdateRandom of going idle; idle_1_Percent is used only when choosing an
	/// idle clip.
	/// </summary>
	public float idleStatePercent = 0.3f;
	public float idle_1_Percent = 0.65f;
	

	public bool raycast = true;
	/// <summary>
	/// Lifts the obstacle ray's origin above the pivot, e.g. 0.4 units up by default.
	/// </summary>
	public Vector3 raycastOffsetVec = new Vector3(0.0f,0.4f,0.0f);


	public string animationMove = "move";
	public string animationIdle1 = "idle1";
	public string animationIdle2 = "idle2";
	
	public float animMoveSpeed = 1.0f;
	public float animIdle1Speed = 1.0f;
	public float animIdle2Speed = 1.0f;


	
	public enum EState
	{			
		Move,
		Idle
	}

	void Start () 
	{
		InitAnimation();
		origin = transform.parent;

		// Without a parent the method returns before transformComponent and target are set and
		// before any goal is chosen.
		if(origin != null)
		{
			target = origin.GetComponent<LandAnimalPath>();
		}
		else
		{
			return;
		}

		transformComponent = transform;
		transform.parent = null;
		Component[] components = new Component[] {};
		
		if(transform.parent)
		{
			components = transform.parent.GetComponentsInChildren<Bird>();
		}
		
		objects = new Transform[components.Length];
		otherBirds = new LandAnimal[components.Length];
		
		// The as-cast yields null for any found component that is not a LandAnimal.
		for(int counter = 0; counter < components.Length; counter++)
		{
			objects[counter] = components[counter].transform;
			otherBirds[counter] = components[counter] as LandAnimal;
		}

		UpdateRandom();
	}
	
	public void UpdateRandom()
	{
		int count = 0;
		while(count++ < 4)
		{	
			Vector2 circle = Random.insideUnitCircle * target.circleRadius;
			
			wantedPos.x = circle.x + origin.position.x;
			wantedPos.z = circle.y + origin.position.z;	
			
			float rand = Random.Range(0.0f, 1.0f);
			
			deltaPos = wantedPos - transformComponent.position;
			// Height is ignored, so only horizontal distance is compared with minDistForMove;
			// wantedPos.y is never set here.
			deltaPos.y = 0.0f;
			deltaDist = deltaPos.magnitude;
		
			if(rand < idleStatePercent)
			{	
				state = EState.Idle;
				velocitySpeed = 0.0f;
				idleTime = Random.Range(minIdleTime, maxIdleTime);
				stateTime = idleTime;
				break;
			}
			else if(deltaDist > minDistForMove) 
			{							
				state = EState.Move;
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
			Move();			
		}
	}
	
	void Move()
	{
		deltaPos = wantedPos - transformComponent.position;
		deltaPos.y = 0.0f;		
		deltaDist = deltaPos.magnitude;
		
		// Arrival uses horizontal distance and a 0.3 unit threshold; reaching it picks a new goal.
		if(deltaDist < 0.3f)
		{
			UpdateRandom();
			return;
		}
		
		velocity = deltaPos.normalized * velocitySpeed;
		velocity.y = 0.0f;

		// Velocity has zero height, so the animal only turns about the vertical axis.
		transformComponent.rotation = Quaternion.LookRotation(velocity);
	
		float speed = velocity.magnitude;
		float deltaTime = speed * Time.deltaTime;

		// The ray is a fixed 2 units long, not scaled by speed, so the animal reroutes before
		// reaching an obstacle.
		if(raycast == true && deltaTime > 0.0 && Physics.Raycast(transformComponent.position + raycastOffsetVec, velocity, 2.0f))
		{	
			UpdateRandom();
			return ;
		}
		
		// Once grounded the step is purely horizontal; while airborne a fixed 2 units per second
		// downward pulls it back to the ground.
		if(chrchontroller != null)
		{
			if(chrchontroller.isGrounded == true)
			{
				velocity.y = 0.0f;
			}
			else
			{
				velocity.y = -2.0f;
			}
			chrchontroller.Move(velocity * Time.deltaTime);
		}

		if (speed > 0.0f && animationComponent != null) 		
		{
			animationComponent.CrossFade(animationMove);
		}
	}

	void Idle() 
	{			
		stateTime -= Time.deltaTime;
		
		if(stateTime < 0) 
		{					
			UpdateRandom();
			return;
		}
		
		// A grounded idle animal is not moved at all; an airborne one still falls at 2 units per
		// second.
		if(chrchontroller != null)
		{
			if(chrchontroller.isGrounded == true)
			{
				velocity.Set(0.0f, 0.0f, 0.0f);
			}
			else
			{
				velocity.Set(0.0f, -2.0f, 0.0f);
				chrchontroller.Move(velocity * Time.deltaTime);
			}
		}

		// A new idle clip is picked only when no idle clip is playing. idle1 is chosen with probability
		// idle_1_Percent; otherwise idle2 is used if that clip exists, else idle1.
		if(animationComponent != null && animationComponent.IsPlaying(animationIdle1) == false && animationComponent.IsPlaying(animationIdle2) == false)
		{
			float rand = Random.Range(0.0f, 1.0f);
			
			if (rand < idle_1_Percent)
			{
				animationComponent.CrossFade(animationIdle1);	
			}
			else 
			{
				if(animationComponent[animationIdle2] != null)
				{
					animationComponent.CrossFade(animationIdle2);	
				}
				else
				{
					animationComponent.CrossFade(animationIdle1);
				}
			}			
		}		
	}

	private void InitAnimation()
	{
		// InitAnimation can run on every frame while no Animation component exists, each time also
		// running InitPysicsComponet.
		animationComponent = GetComponentInChildren<Animation>();
		
		
		if(animationComponent != null) 
		{
			// Each clip is set up only if the Animation component holds it, and all play looped.
			if(animationComponent[animationMove] != null)
			{
				animationComponent[animationMove].speed = animMoveSpeed;
				animationComponent[animationMove].wrapMode = WrapMode.Loop;
			}
			
			if(animationComponent[animationIdle1] != null)
			{
				animationComponent[animationIdle1].speed = animIdle1Speed;
				animationComponent[animationIdle1].wrapMode = WrapMode.Loop;
			}
			
			
			if(animationComponent[animationIdle2] != null)
			{
				animationComponent[animationIdle2].speed = animIdle2Speed;
				animationComponent[animationIdle2].wrapMode = WrapMode.Loop;
			}
		}

		InitPysicsComponet();
	}

	private void InitPysicsComponet()
	{
		// Reuses an existing controller, so repeated calls never add a second one.
		chrchontroller = (CharacterController)gameObject.GetComponent(typeof(CharacterController));
		
		if (chrchontroller == null) 
		{
			chrchontroller = (CharacterController) gameObject.AddComponent(typeof(CharacterController));
		}
		
		// Radius and height are both set to zero, overriding the controller's defaults.
		chrchontroller.radius = 0.0f;
		chrchontroller.height = 0.0f;
	}
}
