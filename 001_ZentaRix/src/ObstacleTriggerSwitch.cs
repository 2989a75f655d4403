/*
 * Opens or closes an obstacle when switchDoor is called, playing an enter or exit clip sequence
 * and matching audio. BOpenDoorFlag holds the last accepted state, and a request for that same
 * state is ignored. Before anything plays, CheckAnima needs the last clip of the checked sequence
 * to exist and not be playing. If that check fails, the flag is rolled back and the request is
 * dropped. An accepted request stops the current animation and passes the arrays to SetAnimation,
 * which starts the first clip and queues the rest.
 */
using UnityEngine;

public class ObstacleTriggerSwitch : ITriggerSwitch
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
    /// Starts closed, so until an open is accepted, only a request for true does anything.
    /// </summary>
    private bool  BOpenDoorFlag = false;

   	bool CheckAnima(string[] animaNames)
	{
		// Only the last name decides. An empty array returns false, which makes switchDoor roll
		// back the flag and drop the request.
		int eLen = animaNames.Length;
		if(eLen < 1)
			return false;
		
		//if animal is playing,don't play any animal
		string animaName = animaNames[eLen - 1];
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
		int animNums = animNames.Length;
        // Arrays of unequal length play nothing. For example, three names, three wraps and two
        // speeds return here.
        if (animNums < 0 || animNums != animWraps.Length || animNums != animSpeed.Length)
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
			// After animation.Stop() nothing is playing, so the first clip that has a state starts
			// with Play, and each later one is queued behind it.
			if(animation.isPlaying)
				animation.PlayQueued(animationName);
			else
            	animation.Play(animationName);
        }
    }

    public override void switchDoor(bool bOpenDoorFlag)
    {
        if (BOpenDoorFlag == bOpenDoorFlag)
        {
            return;
        }
        // Stored before the checks and restored when a playing clip blocks the request, so the
        // request can be repeated later.
        BOpenDoorFlag = bOpenDoorFlag;
        if (BOpenDoorFlag)
        {
            // Without an Animation component the new flag is still kept, even though nothing
            // plays.
            if (null != animation)
            {
                if(!CheckAnima(EnterAnimationName))
                {
                    BOpenDoorFlag = !bOpenDoorFlag;
                    return;
                }
				
                if(null != EnterAudio && audio != null)
                {
                    audio.clip = EnterAudio;
                    audio.Play();
                }
					
                animation.Stop();
                SetAnimation(EnterAnimationName, EnterAnimationWrap, EnterAnimationSpeed);
            }
        }
        else
        {
            if (null != animation)
            {
                if(!CheckAnima(EnterAnimationName))
                {
                    BOpenDoorFlag = !bOpenDoorFlag;
                    return;
                }
                
                if(null != ExitAudio && null != audio)
                {
                    audio.clip = ExitAudio;
			        audio.Play();
               }
                animation.Stop();
                SetAnimation(ExitAnimationName, ExitAnimationWrap, ExitAnimationSpeed);
            }
        }
    }

}
