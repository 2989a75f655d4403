using System;
using UnityEngine;

/// <summary>
/// Voice state.
/// </summary>
public class VoiceState
{
	/// <summary>
	/// Null until speexSdkInit creates it. While it is null, every other call on this class does
	/// nothing.
	/// </summary>
	private AndroidJavaObject mAndroidObj;
	/// <summary>
	/// Initializes a new instance of the <see cref="VoiceState"/> class.
	/// </summary>
	public VoiceState()
	{

	}

	/// <summary>
	/// Speexs the sdk init.
	/// </summary>
	/// <param name="objName">Object name.</param>
	/// <param name="uploadUrl">Upload URL.</param>
	/// <param name="downloadUrl">Download URL.</param>
	public void speexSdkInit(String objName,String uploadUrl,String downloadUrl)
	{
		Debug.Log("====speexSdkInit=======");
		try
		{
			// Created once and then reused. A second init only calls speexSdkInit again on the
			// same Java object.
			if(mAndroidObj == null)
			{
				mAndroidObj = new AndroidJavaObject("com.ixlelia.sszj.voice.VoiceManager");
			}
		}
		catch(Exception e)
		{
			// A creation failure is only logged, and mAndroidObj stays null.
			Debug.Log(e.Message.ToString());
		}
		if(mAndroidObj != null)
		{
			Debug.Log("====mAndroidObj======is not null=========");
			mAndroidObj.Call("speexSdkInit",new object[]{objName,uploadUrl,downloadUrl});
		}
		else
		{
			Debug.Log("====mAndroidObj======is null=========");
		}
	}

	/// <summary>
	/// Starts the record.
	/// </summary>
	/// <param name="recordName">Record name.</param>
	public void startRecord(String recordName)
	{
		if(mAndroidObj != null)
		{
			mAndroidObj.Call("startRecord",new object[]{recordName});
		}
	}

	/// <summary>
	/// Stops the record.
	/// </summary>
	public void stopRecord()
	{
		if(mAndroidObj != null)
		{
			mAndroidObj.Call("stopRecord");
		}
	}

	/// <summary>
	/// Starts the voice play.
	/// </summary>
	/// <param name="recordName">Record name.</param>
	public void startVoicePlay(string recordName)
	{
		if (mAndroidObj != null)
		{
			mAndroidObj.Call("startPlay", new object[] { recordName });
		}
	}

	/// <summary>
	/// Stops the voice play.
	/// </summary>
	public void stopVoicePlay()
	{
		if (mAndroidObj != null)
		{
			mAndroidObj.Call("stopPlay");
		}
	}

	/// <summary>
	/// The Voice* methods forward to the methods above, so they have the same null check.
	/// </summary>
	public void VoiceInit(String objName, String uploadUrl, String downloadUrl)
	{
		speexSdkInit(objName, uploadUrl, downloadUrl);
	}
	public void VoiceStartRecord(String recordName)
	{
		startRecord(recordName);
	}
	public void VoiceStopRecord()
	{
		stopRecord();
	}
	public void VoiceStartPlay(String recordID)
	{
		startVoicePlay(recordID);
	}
	public void VoiceStopPlay()
	{
	}
}
