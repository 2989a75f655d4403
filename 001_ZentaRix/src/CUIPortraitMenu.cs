/*
 * Shows a small pop-up menu for changing the player's portrait, with camera, photo-library and
 * delete buttons. Awake wires the buttons once. Each OnShow enables or disables the camera button,
 * raises the panel's layer, records the show time and subscribes to global touch-up events, and
 * OnClose unsubscribes them again. Each button hides the panel and passes its operation to
 * NewCharInfoManager, which first asks the server whether the portrait is under review. A touch
 * outside the menu closes it, subject to two short time guards after showing.
 */
using UnityEngine;
using System;
using Common;
using UIPanelLayerDetail = Common.UILayerLevel;

internal class CUIPortraitMenu : GameUIPanelBase
{	
    private UIButton mCameraBtn = null;   
    /// <summary>
    /// Real time of the last OnShow; OnScreenTouch ignores any touch less than 0.5 s after it, so
    /// the touch that opened the menu does not also close it.
    /// </summary>
    private float mShowTime;
    /// <summary>
    /// Earliest real time at which CloseWindow may hide the panel, set 0.2 s after showing; the
    /// button handlers call ShowWindow directly and so are not held back by it.
    /// </summary>
    private float mCloseProtect;

	void Awake ()
	{
        // Without the Window child no button can be found, so Awake stops here and neither the
        // buttons nor ss2 get click handlers.
        GameObject windowGo = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (windowGo == null)
        {
            Debug.LogError("PPM_PortraitMenu.prefab : Anchor/Window is null");
            return;
        }
        // The optional ss2 child closes the menu when clicked, going through the same CloseWindow
        // time guard as outside touches.
        GameObject ss = ObjectCommon.GetChild(gameObject, "ss2", false);
        if (ss != null)
        {
            UIEventListener.Get(ss).onClick = delegate(GameObject go)
            {
                CloseWindow();
            };
        }
              
        mCameraBtn = ObjectCommon.GetChildUIButton(windowGo, "lv0/b1");
        if (mCameraBtn != null)
        {
            EventDelegate.Set(mCameraBtn.onClick, new EventDelegate.Callback(OnUseCameraBtnClick));
        }
        
        var fromPhotoBtn = ObjectCommon.GetChildUIButton(windowGo, "lv0/b2");
        if (fromPhotoBtn != null)
        {
            EventDelegate.Set(fromPhotoBtn.onClick, new EventDelegate.Callback(OnUsePhotoBtnClick));
        }

        var deletePhotoBtn = ObjectCommon.GetChildUIButton(windowGo, "lv0/b3");
        if (deletePhotoBtn != null)
        {
            EventDelegate.Set(deletePhotoBtn.onClick, new EventDelegate.Callback(OnDeleteImageBtnClick));
        }
	}

    public override void OnShow(object showParam = null)
    {

        if(mCameraBtn != null)
        {
            // On devices the SDK flags as low-end the camera option is greyed out, so only the
            // photo and delete buttons remain usable.
            if (PluginUtilManager.instance.SDKIsLowDeviceByFlag())
            {
                mCameraBtn.isEnabled = false;
            }
            else
            {
                mCameraBtn.isEnabled = true;
            }
            EventDelegate.Set(mCameraBtn.onClick, new EventDelegate.Callback(OnUseCameraBtnClick));
        }

        GameUIManager.SetUILayer("portrait_menu", (int)UIPanelLayerDetail.LAYER_10);
        mShowTime = Time.realtimeSinceStartup;
        mCloseProtect = Time.realtimeSinceStartup + 0.2f;

        // The event is static on EasyTouch, so OnClose must run to detach this handler or it keeps
        // firing for this panel.
        EasyTouch.On_TouchUp += OnScreenTouch;
    }

    void Update()
    {
    }

    public override void OnRemove()
    {
        mCameraBtn = null;     
    }

    public override void OnClose()
    {
        EasyTouch.On_TouchUp -= OnScreenTouch;
    }

    void OnUseCameraBtnClick()
    {
        if (GameUIManager.instance.IsPanelVisible("portrait_menu"))
        {
            // ShowWindow with active false closes the menu, as CloseWindow does.
            GameUIManager.instance.ShowWindow("portrait_menu", false);
        }

        // The upload does not start here; it starts only after the server answers this check, in
        // NewCharInfoManager.PortraitIsInCheckingResult.
        NewCharInfoManager.Instance.PortraitIsinChecking(TPortraitOperate.enUploadFromCamera);
    }

    void OnUsePhotoBtnClick()
    {
        if (GameUIManager.instance.IsPanelVisible("portrait_menu"))
        {
            GameUIManager.instance.ShowWindow("portrait_menu", false);
        }

        NewCharInfoManager.Instance.PortraitIsinChecking(TPortraitOperate.enUploadFromPhoto);
    }

    void OnDeleteImageBtnClick()
    {
        if (GameUIManager.instance.IsPanelVisible("portrait_menu"))
        {
            GameUIManager.instance.ShowWindow("portrait_menu", false);
        }
        string fID = NewCharInfoManager.GetInstance().GetSelfFileID();
        // An odd version suffix in the file ID means a custom image exists; with none, no request
        // is sent and a message is shown instead.
        if (NewCharInfoManager.GetInstance().checkImgExist(fID) == true)
        {
            NewCharInfoManager.Instance.PortraitIsinChecking(TPortraitOperate.enDeletePortrait);
        }
        else
        {
            MessageCodeMgr.Instance.ShowMessage("CUSTOM_IMAGE_NO_IMAGE_DELETE");
        }  
    }

    private void OnScreenTouch(Gesture gesture)
    {
        if (gesture == null)
            return;
        
        if (Time.realtimeSinceStartup - mShowTime < 0.5f)
        {
            return;
        }

        Camera window3dCamera = UICamera.currentCamera;
        if (window3dCamera == null)
        {
            return;
        }

        Vector2 screeenPos = gesture.position;
        Ray ray = window3dCamera.ScreenPointToRay(screeenPos);
        
        RaycastHit hit;
        // The ray only hits colliders on layers the UI camera renders, out to the length of its
        // clip range.
        LayerMask layerMask = window3dCamera.cullingMask;
        float distance = window3dCamera.farClipPlane - window3dCamera.nearClipPlane;
        Physics.Raycast(ray, out hit, distance, layerMask.value);

        // A touch that hits no collider, such as one on empty screen, counts as outside the menu.
        if (hit.transform == null)
        {
            CloseWindow();
            return;
        }

        string fullPath = GetFullElePath(hit.transform.gameObject);
        // The hit counts as inside the menu when its path string contains this panel's object
        // name; any other hit closes the menu.
        if (fullPath != null && fullPath.Contains(gameObject.name))
        {
            return;
        }
        CloseWindow();       
    }

    private void CloseWindow()
    {
        if (Time.realtimeSinceStartup < mCloseProtect)
        {
            return;
        }
        GameUIManager.instance.ShowWindow("portrait_menu", false);
    }
}
