using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	///		<para>Description: A cutscene action that will cause the actor to shake.</para>
	///		<para>Guide:</para>
	///		<para>1. Will not work with animation controlled offsets applied to the position, such as a handheld rig or a shaking camera animation. Render offsets are still ok to use.</para>
	///		<para>2. Will add noise to the rotation and position channels. Currently, due to how the Action is handled, if there is an animator on the actor that is driving the same channels it will overwrite the offsets applied by the action.</para>
	/// </summary>
	[CutsceneItem("Camera", "Shake Camera", CutsceneItemGenre.GlobalItem)]
	public class ShakeCameraEvent : CinemaActorAction
	{
        public enum NoiseType
        {
            None,
            Position,
            Rotation,
            Dual        // 位移+偏移
        }

		public float	positionShakeSpeed	= .1f;			//The speed of the noise applied to the position channel. Lower is slower.
		public Vector3	positionShakeRange	= new Vector3( .1f, .1f, .1f );//The maximum amount of change to apply to the position channel on each axis
		public float	rotationShakeSpeed	= .1f;			//The speed of the noise applied to the rotation channel. Lower is slower.
		public Vector3	rotationShakeRange	= new Vector3( 4f, 4f, 4f );//The maximum amount of change to apply to the rotation channel on each axis, in degrees.
											
		public NoiseType	type			= NoiseType.Dual;//does this shake position, rotation or both?


		//Runtime Data
		private Vector3		position;				//The intial position of this actor when the event starts
		private Quaternion	initialRotation;		//The inital rotation of this actor when the event starts
		private Quaternion	rotationQuat;			//A quaternion used to apply rotation. Re-used every update.

		//Required Override. Called when the director starts. 
		public override void Trigger( GameObject Actor )
		{
			if ( Actor == null )
			{
				return;
			}

			// The start pose is captured here so every update offsets from a fixed base instead of
			// accumulating drift.
			position		= Actor.transform.localPosition;
			rotationQuat	= initialRotation = Actor.transform.localRotation;
		}

        // Required Override. Called during the events runtime
        public override void UpdateTime(GameObject Actor, float runningTime, float deltaTime)
        {
            if (Actor == null)
            {
                return;
            }

            //Does this shake the position channel?
            if (type == NoiseType.Position || type == NoiseType.Dual )
            {
                ShakePosition(Actor);
            }

            //Does this shake the rotation channel?
            if (type == NoiseType.Rotation || type == NoiseType.Dual )
            {
                ShakeRotation(Actor);
            }
        }

		private void ShakeRotation( GameObject Actor )
		{
			// Noise is added to the starting Euler angles, so with a range of 4 degrees per axis
			// the rotation stays within about 4 degrees of the start on each axis, scaled by the
			// noise value.
			rotationQuat					= Quaternion.Euler( initialRotation.eulerAngles + Vector3.Scale( SmoothRandom.GetVector3( rotationShakeSpeed ), rotationShakeRange ) );
			Actor.transform.localRotation	= rotationQuat;
		}

		private void ShakePosition( GameObject Actor )
		{

			// Offset is recomputed from the saved start each frame; with range 0.1 the actor stays
			// within about 0.1 units per axis of its start.
			Actor.transform.localPosition = position + Vector3.Scale( SmoothRandom.GetVector3( positionShakeSpeed ), positionShakeRange );
		}

        // Required Override. Called when the cutscene has completed running.
        public override void End(GameObject Actor)
        {
            // If Trigger never ran with a valid actor, the saved pose is the default and the actor
            // is snapped to the origin with identity rotation.
            if (Actor == null)
            {
                return;
            }

            // Restoring the saved pose undoes the last shake offset; any other change made to the
            // transform during the action is overwritten too.
            Actor.transform.localPosition	= position;
            Actor.transform.localRotation	= initialRotation;
        }
	}
}
