/*
 * Wraps a Java photo helper object on Android. A lazily created GameObject that survives scene
 * loads holds the Java object. Init builds it and starts its cloud setup, the upload and delete
 * methods forward to it when it exists, and the two lowercase callbacks pass results to
 * NewCharInfoManager.
 */
using UnityEngine;
using T3GameClient;
using GalsaTix;

internal class PluginUtilManager : MonoBehaviour {

    static protected PluginUtilManager mInst = null;
    AndroidJavaObject mAndroidObj;

    public static PluginUtilManager instance {
        get {
            // Creates the host object on first access and keeps it across scene loads, so later
            // calls share one Java object.
            if(mInst == null) {
                GameObject go = new GameObject("PluginUtilManager");
                DontDestroyOnLoad(go);
                mInst = go.AddComponent <PluginUtilManager>();
             }
            return mInst;
        }
    }


    public void SDKQCloudInit(string objName) {
        // If construction throws, the Java object stays null and every later forwarding call does
        // nothing.
        try {
            mInst.mAndroidObj = new AndroidJavaObject("com.ixlelia.t3.SelectPhoto", objName);
        }  catch (AndroidJavaException ae) {
            mInst.mAndroidObj = null;
            Debug.LogException(ae);
        }
        if (mAndroidObj != null) {
            mAndroidObj.Call("QCloudInit");
        }
    }
    
    public void SDKStartUploadHeadImage(bool bParam, string fileId) {
        if (mAndroidObj != null) {
            mAndroidObj.Call("StartUploadHeadImage", bParam, fileId);
        }
    }
    
    public void SDKDeleteHeadImage(string fileId) {
        if (mAndroidObj != null) {
            mAndroidObj.Call("DeleteHeadImage", fileId);
        }
    }

    public bool SDKIsLowDeviceByFlag() {
        bool flag = false;

        if (xyjClient.Setting == null) {
            return flag;
        }

        // True only when the hardware level is strictly above the configured flag; equal values
        // give false.
        flag = HardWareQuality.HardWareLevel > xyjClient.Setting.AndroidLowDeviceFlag;

        return flag;
    }

    public void Init() {
        SDKQCloudInit("PluginUtilManager");
    }


    void onSelectPhotoFinish(string msg) {
        Debug.Log("onSelectPhotoFinish url: " + msg);
        Singleton<NewCharInfoManager>.GetInstance().SelectPhotoFinish(msg);
    }

    void onDeletePhotoFinish(string msg) {
        Singleton<NewCharInfoManager>.GetInstance().DeletePhotoFinish(msg);
    }
}
