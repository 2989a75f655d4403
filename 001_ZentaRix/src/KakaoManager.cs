/*
 * Sends a one-time emoticon grant request for a user who has reached a grant level, and records
 * success in PlayerPrefs so the request is not sent again. The same formatted sign string serves
 * as the PlayerPrefs key and, once hashed with MD5, as the request signature.
 */
using UnityEngine;
using T3GameClient;
using LitJson;

public class CodeInfoResult
{
	public int code;
	
	public string errorMsg = string.Empty;
	public string inviteCode = string.Empty;
	public string expireTime = string.Empty;
	public string inviteCodeNumber = string.Empty;
	public string inviteTotalNumber = string.Empty;
}

public class InviteGiftResult
{
	public int code;
	public string errorMsg = string.Empty;
}

public class KakaoManager : Singleton<KakaoManager>
{
	// user id + grant level + sign key
	private const string KAKAOSIGN = "{0}{1}YOUR_SIGN_KEY";
	
	/// <summary>
	/// The placeholders are the configured base URL, the escaped user id, the grant level and the
	/// escaped MD5 signature.
	/// </summary>
	private const string KAKAOEMOTICON = "{0}?user_id={1}&level={2}&sign={3}";
	
	private string mStringSign = string.Empty; 
	
	private const int mRequestOutTime = 30000;
	
	//情感添加成功标示
	private int mGrentOKFlag = 1;
	
	public void UpdateKakaoEmoticon(string userId, int userLevel, int grantLevel, int grentOKFlag = 1)
	{
		mStringSign = string.Format(KAKAOSIGN, userId, grantLevel);
		mGrentOKFlag = grentOKFlag;
		
		//未到达等级
		if(userLevel < grantLevel) return;
		
		int storedFlag = PlayerPrefs.GetInt(mStringSign, 0);
		// A match with the stored flag means this grant was already confirmed; passing a different
		// grentOKFlag forces a new request.
		if(storedFlag == grentOKFlag) return;
		
		string emoticonUrl = UserCommentManger.GetInstance().GetUrl(UserCommentManger.ConfigType.KaKaoEmoticonURL);
		if(string.IsNullOrEmpty(emoticonUrl) || string.IsNullOrEmpty(userId)) return;

		//需要上传到服务器
		string md5String = ClientCommon.MakeMD5(mStringSign);
		string url = string.Format(KAKAOEMOTICON, emoticonUrl, WWW.EscapeURL(userId), grantLevel, WWW.EscapeURL(md5String));
		// Copies are taken for each request and put back into the fields inside the callback,
		// since a later call may have changed mStringSign and mGrentOKFlag in the meantime.
		string requestSign = mStringSign;
		int requestOKFlag = grentOKFlag;
		HttpAccessorManager.GetInstance().StartRequestGet(url, new HttpAccessor.ResponseDelegate(delegate(string result)
		{
			mStringSign = requestSign;
			mGrentOKFlag = requestOKFlag;
			KaKaoEmoticonBack(result);
		}), mRequestOutTime, false);
	}
	
	private void KaKaoEmoticonBack(string result)
	{
		if(string.IsNullOrEmpty(result)) return;
		
		EmoticonBack callBack = JsonMapper.ToObject<EmoticonBack>(result);
		if(callBack == null)
		{
			Debug.Log("KaKaoEmoticonBack === " + result);
			return;
		}
		
		Debug.Log("callBack.code === " + callBack.code);
		
		// Codes 1 and 2 both store the flag. The negative codes and any other value leave it
		// unset, so the next call retries.
		switch(callBack.code)
		{
			case 1:		//成功
				PlayerPrefs.SetInt(mStringSign, mGrentOKFlag);
				PlayerPrefs.Save();
				break;
			case 2:		//用户已经获得情感
				PlayerPrefs.SetInt(mStringSign, mGrentOKFlag);
				PlayerPrefs.Save();
				break;
			case -1003:
			case -1002:
			case -1001:
				Debug.Log("callBack.code === " + callBack.code);
				break;
		}
	}
	
	private class EmoticonBack
	{
		public int code;
		public string message = string.Empty;
	}
}
