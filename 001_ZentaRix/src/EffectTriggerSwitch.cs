/*
 * Switches child particle systems and colliders between two states held in OpenDoor. Awake caches
 * the particle systems, applies the inspector's starting state, and sends a PlayWaterFlag game
 * event carrying the object's name. switchDoor(bool) acts only when the flag changes, then calls
 * switchDoor() to apply it. Open stops the particles, disables the colliders and plays the enter
 * clip. Closed plays the particles, enables the colliders and plays the exit clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectTriggerSwitch : ITriggerSwitch
{
	public AudioClip EnterAudio;
    public AudioClip ExitAudio;
	public bool OpenDoor;
    /// <summary>
    /// Filled once in Awake, so particle systems added under the object later are not switched.
    /// </summary>
    private ParticleSystem[] mParticals;
	
	void Awake()
    {
        mParticals = gameObject.GetComponentsInChildren<ParticleSystem>();
		// Applies the inspector value of OpenDoor at start, so particles and colliders agree with
		// the flag before any request arrives.
		switchDoor();
		
		List<string> eventlist = new List<string>();
        eventlist.Add(gameObject.name);
        ExUIRichCommon.SendGameEvent((int)ExUIRichCommon.GlobalEvent.PlayWaterFlag, eventlist);
    }
	
    private void switchEffect(bool open)
    {
        if (mParticals != null)
        {
            if (open)
            {
                for (int iIndex = 0; iIndex < mParticals.Length; iIndex++)
                {
                    mParticals[iIndex].Stop();
                }
            }
            else
            {
                for (int iIndex = 0; iIndex < mParticals.Length; iIndex++)
                {
                    mParticals[iIndex].Play();
                }
            }
        }
    }
	
	public void switchDoor()
    {
        if (OpenDoor)
        {
            if (null != gameObject)
            {
                switchEffect(true);
				if(null != EnterAudio && audio != null)
				{
					audio.clip = EnterAudio;
					audio.Play();
				}
				
				if(null != gameObject.collider)
					gameObject.collider.enabled = false;
                // GetComponentsInChildren also returns the object's own collider, but skips
                // colliders on inactive children, so those keep their state.
                Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
                for (int iIndex = 0; iIndex < colliders.Length; iIndex++)
                {
                    if (null != colliders[iIndex])
                    {
                        colliders[iIndex].enabled = false;
                    }
                }
				
            }
        }
        else
        {
			if(null != gameObject)
			{
				switchEffect(false);
				if(null != ExitAudio && audio != null)
				{
					audio.clip = ExitAudio;
					audio.Play();
				}
				
				if(null != gameObject.collider)
					gameObject.collider.enabled = true;
				
				Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
                for (int iIndex = 0; iIndex < colliders.Length; iIndex++)
                {
                    if (null != colliders[iIndex])
                    {
                        colliders[iIndex].enabled = true;
                    }
                }
			}
        }
    }

    public override void switchDoor(bool bOpenDoorFlag)
    {
        // A request for the current state returns here, so no audio replays and nothing is toggled
        // again.
        if (OpenDoor == bOpenDoorFlag)
        {
            return;
        }
        OpenDoor = bOpenDoorFlag;
        switchDoor();
    }
}
