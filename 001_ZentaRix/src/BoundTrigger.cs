/*
 * Plays animation sequences and sounds as colliders enter or leave this object's trigger. A count
 * of overlapping colliders means the exit sequence runs only when the last one leaves, while the
 * enter sequence runs on every entry. Both paths first call CheckAnima, which needs the sequence's
 * last clip to exist and not be playing. They then play the audio, stop the current animation and
 * pass the name, wrap and speed arrays to SetAnimation.
 */
using UnityEngine;

public class BoundTrigger : MonoBehaviour
{
    public class AnimationConfig : ScriptableObject
    {
        public string AnimationName;
        public bool IsRewind;
        [SerializeField]
        public WrapMode AnimtonWrap;
    }

    public string[] EnterAnimationName;
    public string[] ExitAnimationName;

    public float[] EnterAnimationSpeed;
    public float[] ExitAnimationSpeed;

    public WrapMode[] EnterAnimationWrap;
    public WrapMode[] ExitAnimationWrap;

    public AudioClip EnterAudio;
    public AudioClip ExitAudio;

    /// <summary>
    /// Number of colliders currently inside. It is clamped at zero on exit, so an exit without a
    /// matching enter cannot drive it negative.
    /// </summary>
    private int StayBoundNum = 0;

    private void OnTriggerExit(Collider argCollider)
    {
        --StayBoundNum;
        if (StayBoundNum < 0)
        {
            StayBoundNum = 0;
        }
        if(null != animation && 0 == StayBoundNum)
        {
			//Out ExitAnimationName, if animal is playing, return;
			if(!CheckAnima(ExitAnimationName))
				return;
			
			if(null != ExitAudio && null != audio)
			{
				audio.clip = ExitAudio;
				audio.Play();
			}
			
        	animation.Stop();
            SetAnimation(ExitAnimationName, ExitAnimationWrap, ExitAnimationSpeed);
        }
    }


    void OnTriggerEnter(Collider argCollider)
    {
        // The count rises before the clip check, so an entry blocked by a playing clip still
        // counts as occupancy.
        ++StayBoundNum;
        if (null != animation )
        {
			//Out EnterAnimationName, if animal is playing, return;
			if(!CheckAnima(EnterAnimationName))
				return;
						
			if(null!= EnterAudio && null != audio)
			{
				audio.clip = EnterAudio;
				audio.Play();
			}
			
            animation.Stop();
            SetAnimation(EnterAnimationName, EnterAnimationWrap, EnterAnimationSpeed);
        }
    }
	
	bool CheckAnima(string[] animaNames)
	{
		int eLen = animaNames.Length;
		if(eLen < 1)
			return false;
		
		//if animal is playing,don't play any animal
		string animaName = animaNames[eLen - 1];
		// Only the last name in the array decides. An empty array, a name with no state, or a clip
		// already playing returns false and blocks the whole sequence.
		AnimationState resState = animation[animaName];
		if(null == animation || resState == null)
		{
			return false;
		}
		
		if(animation.IsPlaying(animaName))
		{
			return false;
		}
		
		return true;
	}

    public void SetAnimation(string[] animNames, WrapMode[] animWraps, float[] animSpeed)
    {
        // Arrays of unequal length play nothing. For example, two names, two wraps and one speed
        // return here.
        if (animNames.Length < 0 || animNames.Length != animWraps.Length || animNames.Length != animSpeed.Length)
        {
            return;
        }
        for (int iIndex = 0; iIndex < animNames.Length; ++iIndex)
        {
            string animationName = animNames[iIndex];
            AnimationState state = animation[animationName];
            if (state == null)
            {
                continue;
            }
             state.speed = animSpeed[iIndex];
             state.wrapMode = animWraps[iIndex];
             // Callers stop the animation first, so the first clip that has a state starts with
             // Play, and each later one is queued behind it in array order. Names without a state
             // are skipped.
             if(animation.isPlaying)
                animation.PlayQueued(animationName);
             else
                animation.Play(animationName);
        }
    }
}
