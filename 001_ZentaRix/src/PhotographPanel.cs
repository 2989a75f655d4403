/*
 * Runs a photo panel. On show it fills the camp, role, server and invite labels. It then lets the
 * player turn the user entity's character and zoom the camera, and it captures the screen to a
 * file that is passed to a share call. Button presses and drags only set mZoomingSpeed or
 * mRotateSpeed, with NaN meaning idle, and LateUpdate turns those speeds into per-frame ZoomInOut
 * and RotateChar calls. One-finger touches outside the UI are handled directly in Update. OnShow
 * registers the invite-code listener that OnClose removes, and OnClose also drops the cached
 * camera and character transform so they are looked up again.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class PhotographPanel : GameUIPanelBase
{
    private const float ZOOMING_SPEED = 8.0f; // zoom in/out up/down
    /// <summary>
    /// Drag-to-zoom gain: each pixel the touch moves below its press point adds 0.15 to the zoom
    /// speed, so a 100 px drag gives 15 and anything past about 133 px reaches the
    /// ZOOMING_MAX_SPEED cap of 20.
    /// </summary>
    private const float ZOOMING_SPEED_PER_DIP = 0.15f;
    private const float ZOOMING_MAX_SPEED = 20f;
    /// <summary>
    /// Zoom amount for a vertical swipe spanning the full screen height in Update; a swipe of half
    /// the height passes 2.5 to ZoomInOut.
    /// </summary>
    private const float ZOOMING_SPEED_PER_SCREENHEIGHT = 5f;
    /// <summary>
    /// NaN means no zoom is active and LateUpdate skips zooming; zero means the drag handle is held
    /// but has not moved yet.
    /// </summary>
    private float mZoomingSpeed = float.NaN; // zoom in/out
    private Vector2 mZoomMoveStart;
    /// <summary>
    /// Hold-to-rotate starts at 10 degrees per second and grows by 30 each second up to 120, so the
    /// cap is reached after about 3.7 seconds of holding.
    /// </summary>
    private const float ROTATE_MIN_SPEED = 10f;
    private const float ROTATE_MAX_SPEED = 120f;
    private const float ROTATE_ACCELERATION = 30f;
    /// <summary>
    /// NaN means not rotating; the sign gives the direction, positive for the left button and
    /// negative for the right.
    /// </summary>
    private float mRotateSpeed = float.NaN; // rotate left/right
    /// <summary>
    /// Degrees per pixel for drags on the TouchRotate area.
    /// </summary>
    private const float ROTATE_PER_DIP = 1f;
    private Vector2 mRotateMovePrev;
    /// <summary>
    /// A one-finger swipe across the full screen width turns the character 720 degrees; on a 1080
    /// px wide screen a 54 px swipe turns it 36 degrees.
    /// </summary>
    private const float ROTATE_PER_SCREENWIDTH = 720f; // swipe rotate

    // ui components
    private UnityEngine.Camera mInfoCam;
    private UILabel mInfoUserName;
    private UILabel mInfoLevel;
    private UILabel mInfoPower;
    private UILabel mInviteCode;
    private UILabel mInviteCodeDesLabel;
    private Transform mBtnZoom;
    /// <summary>
    /// Rest position of the zoom drag handle, captured in Awake and restored when the handle is
    /// pressed or released.
    /// </summary>
    private Vector3 mBtnZoomPos;

    // camp info
    private UILabel mLabelCampName;
    private UILabel mLabelRoleName;
    private UILabel mLabelServerName;

    /// <summary>
    /// Looks up child widgets by path and wires their press, drag and click handlers; any child
    /// that is not found is skipped, so that control does nothing.
    /// </summary>
    private void Awake()
    {
        mInfoCam = ObjectCommon.GetChildComponent<Camera>(gameObject, "info_camera");

        // init ui
        GameObject leftRotateButton = ObjectCommon.GetChild(gameObject, "Anchor_b/Window/btnL");
        GameObject rightRotateButton = ObjectCommon.GetChild(gameObject, "Anchor_b/Window/btnR");
        GameObject touchMoveRotateButton = ObjectCommon.GetChild(gameObject, "Anchor_b/Window/TouchRotate");
        if (leftRotateButton != null)
        {
            UIEventListener.Get(leftRotateButton).onPress = OnRotateLeftPress;
        }
        if (rightRotateButton != null)
        {
            UIEventListener.Get(rightRotateButton).onPress = OnRotateRightPress;
        }

        if (touchMoveRotateButton != null)
        {
            UIEventListener touchMoveRotateButtonEvt = UIEventListener.Get(touchMoveRotateButton);
            touchMoveRotateButtonEvt.onPress = OnRotateMovePress;
            touchMoveRotateButtonEvt.onDrag = OnRotateMove;
        }

        // init ui
        GameObject zoominButton = ObjectCommon.GetChild(gameObject, "Anchor_br/Window/btn+");
        GameObject zoomoutButton = ObjectCommon.GetChild(gameObject, "Anchor_br/Window/btn-");
        GameObject zoomMoveButton = ObjectCommon.GetChild(gameObject, "Anchor_br/Window/btnZoom");
        if (zoominButton != null)
        {
            UIEventListener.Get(zoominButton).onPress = OnZoomInPress;
        }
        if (zoomoutButton != null)
        {
            UIEventListener.Get(zoomoutButton).onPress = OnZoomOutPress;
        }
        if (zoomMoveButton != null)
        {
            // mBtnZoom is only set here, and the zoom press and drag-end handlers use it, so those
            // handlers are registered only in this branch.
            mBtnZoom = zoomMoveButton.transform;
            mBtnZoomPos = mBtnZoom.localPosition;
            UIEventListener zoomMoveButtonEvt = UIEventListener.Get(zoomMoveButton);
            zoomMoveButtonEvt.onPress = OnZoomMovePress;
            zoomMoveButtonEvt.onDrag = OnZoomMove;
            zoomMoveButtonEvt.onDragEnd = OnZoomMoveEnd;
        }

        UIButton btnPhoto = ObjectCommon.GetChildUIButton(gameObject, "Anchor_br/Window/btnPhoto");
        if (btnPhoto != null)
        {
            EventDelegate.Add(btnPhoto.onClick, TakePhoto);
        }

        // close widnow
        UIButton btnClose = ObjectCommon.GetChildUIButton(gameObject, "Anchor_tr/Window/btnClose");
        if (btnClose != null)
        {
            EventDelegate.Add(btnClose.onClick, CloseWindow);
        }

        // camp info
        mLabelCampName = ObjectCommon.GetChildUILabel(gameObject, "Anchor_b/Window/labelCampName");
        mLabelRoleName = ObjectCommon.GetChildUILabel(gameObject, "Anchor_b/Window/labelRoleName");
        mLabelServerName = ObjectCommon.GetChildUILabel(gameObject, "Anchor_b/Window/labelServerName");

        // invite code
        mInviteCode = ObjectCommon.GetChildUILabel(gameObject, "Anchor_b/Window/labelInviteCode");
        mInviteCodeDesLabel = ObjectCommon.GetChildUILabel(gameObject, "Anchor_b/Window/labelCode");
    }

    public override void OnShow(System.Object showParam = null)
    {
        // The coroutine starts now but raises its event several frames later, after the labels
        // below have been filled.
        StartCoroutine(DelayHideUI());

        //set Camp Info
        T3GameClient.UserEntity szUserEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
        if (mLabelCampName != null && szUserEntity != null)
        {
            mLabelCampName.text = szUserEntity.GetCurCampName();
        }

        if (mLabelRoleName != null)
        {
            mLabelRoleName.text = T3GameClient.UserEntity.UserName;
        }

        if (mLabelServerName != null)
        {
            mLabelServerName.text = T3GameClient.Singleton<T3GameClient.ServiceManager>.Instance.ActiveSrvName;
        }

        // Subscribed on every show and removed in OnClose; OnInviteInfoOk fills the label when a
        // generated code arrives.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEInviteCodeChange, OnInviteInfoOk);
        string desString = string.Empty;
        // With ShareBattle set, the code label shows the user's battle score and the description
        // uses the InviteBattle string. Otherwise it shows the cached invite code, or blanks the
        // label and requests a new code when none is cached yet.
        if (T3GameClient.Singleton<DiffManagerKorea>.GetInstance().ShareBattle)
        {
            if (mInviteCode != null && szUserEntity != null)     
            {
                mInviteCode.text = szUserEntity.GetBattleScore().ToString();
            }
            desString = GalsaTix.StringManagerParser.instance().GetStaticStringVal("InviteBattle");
        }
        else
        {
          if (string.IsNullOrEmpty(T3GameClient.Singleton<InviteManager>.Instance.InviteCode))
          {
             if (mInviteCode != null)
             {
                 mInviteCode.text = string.Empty;
             }
             T3GameClient.Singleton<InviteManager>.Instance.RequestGenCode();
          }
          else if (mInviteCode != null)
          {
              mInviteCode.text = T3GameClient.Singleton<InviteManager>.Instance.InviteCode;
          }
          desString = GalsaTix.StringManagerParser.instance().GetStaticStringVal("InviteCode");
        }

        if (mInviteCodeDesLabel != null)
        {
            mInviteCodeDesLabel.text = desString;
        }

        //Avoid automatic repeated battle speed change
        T3GameClient.Singleton<T3GameClient.AutoBattleManager>.GetInstance().AutoBattleStop();

        //Avoid damaged after changing
        T3GameClient.Singleton<T3GameClient.TeamAIController>.GetInstance().BreakTeamAI(true);
    }

    /// <summary>
    /// Waits five end-of-frame points with a plain frame yield between each pair, then raises
    /// GEMainInterfaceChange with parameters false and "rocker_panel"; if AddEvent returns null, no
    /// parameters are added.
    /// </summary>
    IEnumerator DelayHideUI()
    {
        yield return new WaitForEndOfFrame();
        yield return null;
        yield return new WaitForEndOfFrame();
        yield return null;
        yield return new WaitForEndOfFrame();
        yield return null;
        yield return new WaitForEndOfFrame();
        yield return null;
        yield return new WaitForEndOfFrame();
        ClientEvent eve = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEMainInterfaceChange);
        if (eve != null)
        {
            eve.AddParameter(false);
            eve.AddParameter("rocker_panel");
        }
    }

    public override void OnClose()
    {
        // Pairs with the AddProcessFunction call in OnShow so the handler does not stay registered
        // after the panel closes.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEInviteCodeChange, OnInviteInfoOk);

        // Clearing these caches makes mainCam and charRoot look up the camera and the character
        // again the next time they are used.
        mMainCam = null;
        mCharRoot = null;
        base.OnClear();
    }

    public override void OnRemove()
    {
        mInfoUserName = null;
        mInviteCodeDesLabel = null;
        mInfoLevel = null;
        mInfoPower = null;
        mInviteCode = null;
    }

    public override void OnClear()
    {
    }

    private void OnInviteInfoOk(ClientEvent eve)
    {
        if (mInviteCode != null)
        {
            mInviteCode.text = T3GameClient.Singleton<InviteManager>.Instance.InviteCode;
        }
    }

    // zooming
    private void OnZoomInPress(GameObject go, bool isPress)
    {
        // Zoom-in sets a negative speed and zoom-out a positive one; releasing either button
        // returns the speed to NaN so LateUpdate stops zooming.
        mZoomingSpeed = isPress ? -ZOOMING_SPEED : float.NaN;
    }

    private void OnZoomOutPress(GameObject go, bool isPress)
    {
        mZoomingSpeed = isPress ? ZOOMING_SPEED : float.NaN;
    }

    private void OnZoomMovePress(GameObject go, bool isPress)
    {
        // Records the press point that OnZoomMove measures from, and snaps the handle back to its
        // rest position on both press and release.
        mZoomMoveStart = UICamera.currentTouch.pos;
        mZoomingSpeed = isPress ? 0 : float.NaN;
        mBtnZoom.localPosition = mBtnZoomPos;
    }

    private void OnZoomMove(GameObject go, Vector2 delta)
    {
        // Distance is measured from the press point, not from the previous event, so holding the
        // finger still keeps a constant zoom speed; moving below the press point gives a positive
        // offset.
        float offsetY = mZoomMoveStart.y - UICamera.currentTouch.pos.y;
        mZoomingSpeed = ZOOMING_SPEED_PER_DIP * offsetY;

        // Clamps the speed to plus or minus 20: a 200 px drag downward gives 30, which becomes 20.
        if (mZoomingSpeed > 0)
        {
            if (mZoomingSpeed > ZOOMING_MAX_SPEED)
            {
                mZoomingSpeed = ZOOMING_MAX_SPEED;
            }
        }
        else
        {
            if (mZoomingSpeed < -ZOOMING_MAX_SPEED)
            {
                mZoomingSpeed = -ZOOMING_MAX_SPEED;
            }
        }
    }

    private void OnZoomMoveEnd(GameObject go)
    {
        mZoomingSpeed = float.NaN;
        mBtnZoom.localPosition = mBtnZoomPos;
    }

    // rotating
    private void OnRotateLeftPress(GameObject go, bool isPress)
    {
        mRotateSpeed = isPress ? ROTATE_MIN_SPEED : float.NaN;
    }

    private void OnRotateRightPress(GameObject go, bool isPress)
    {
        mRotateSpeed = isPress ? -ROTATE_MIN_SPEED : float.NaN;
    }

    private void OnRotateMovePress(GameObject go, bool isPress)
    {
        // Only stores the touch position; the rotation itself comes from the drag deltas in
        // OnRotateMove.
        mRotateMovePrev = UICamera.currentTouch.pos;
    }

    private void OnRotateMove(GameObject go, Vector2 delta)
    {
        // Dragging left gives a positive deltaX and so a positive rotation. The previous point
        // advances on each call, so each drag event rotates only by its own movement.
        float deltaX = mRotateMovePrev.x - UICamera.currentTouch.pos.x;
        mRotateMovePrev = UICamera.currentTouch.pos;
        RotateChar(ROTATE_PER_DIP * deltaX);
    }

    /// <summary>
    /// Touch states for bare-screen gestures: BEGIN waits for enough movement to pick an axis, then
    /// ROTATE or ZOOM holds until the touch ends.
    /// </summary>
    private const int TOUCHING_NULL = 0;
    private const int TOUCHING_BEGIN = 1;
    private const int TOUCHING_ROTATE = 2;
    private const int TOUCHING_ZOOM = 3;
    private Vector2 mLastTouchPos;
    private int mTouchingState = 0;

    private void Update()
    {
        // Only single-finger touches not taken by the UI are handled; any other frame resets the
        // state, so lifting the finger or adding a second one ends the gesture.
        if (Input.touchCount == 1 && !UICameraUtil.isHandlingUI)
        {
            if (mTouchingState == TOUCHING_NULL)
            {
                // Moves from NULL to BEGIN and remembers where the finger started.
                ++mTouchingState;
                mLastTouchPos = Input.GetTouch(0).position;
            }
            else
            {
                Vector2 curTouchPos = Input.GetTouch(0).position;
                Vector2 touchPosOffset = curTouchPos - mLastTouchPos;

                const float g_fSQRTouchThreshold = 4;

                // The threshold of 4 is a squared distance, so movement must exceed 2 px. The last
                // position is updated every frame, so this tests per-frame movement. Mostly
                // vertical movement picks zoom and anything else picks rotate, and that choice
                // stays for the rest of the touch.
                if ((mTouchingState == TOUCHING_BEGIN) && (touchPosOffset.sqrMagnitude > g_fSQRTouchThreshold))
                {
                    mTouchingState = Mathf.Abs(touchPosOffset.y) > Mathf.Abs(touchPosOffset.x) ? TOUCHING_ZOOM : TOUCHING_ROTATE;
                }

                mLastTouchPos = curTouchPos;

                if (mTouchingState == TOUCHING_ROTATE)
                {
                    // Scaling by screen width makes the same fraction of the screen give the same
                    // turn on any resolution.
                    RotateChar((-touchPosOffset.x) * ROTATE_PER_SCREENWIDTH / Screen.width);
                }
                else if (mTouchingState == TOUCHING_ZOOM)
                {
                    ZoomInOut((-touchPosOffset.y) * ZOOMING_SPEED_PER_SCREENHEIGHT / Screen.height);
                }
            }
        }
        else
        {
            mTouchingState = TOUCHING_NULL;
        }
    }

    private float mLastUpdate = 0;

    private void LateUpdate()
    {
        // Real time since startup keeps advancing when Time.timeScale is zero, so held buttons
        // keep zooming and rotating regardless of timeScale.
        float curTime = Time.realtimeSinceStartup;
        float delta = curTime - mLastUpdate;
        mLastUpdate = curTime;

        if (!float.IsNaN(mZoomingSpeed))
        {
            ZoomInOut(mZoomingSpeed * delta);
        }

        if (!float.IsNaN(mRotateSpeed))
        {
            RotateChar(mRotateSpeed * delta);
            // The speed grows away from zero in its current sign: holding left for one second
            // moves it from 10 to about 40 degrees per second.
            if (mRotateSpeed > 0)
            {
                mRotateSpeed += ROTATE_ACCELERATION * delta;
                if (mRotateSpeed > ROTATE_MAX_SPEED)
                {
                    mRotateSpeed = ROTATE_MAX_SPEED;
                }
            }
            else
            {
                mRotateSpeed -= ROTATE_ACCELERATION * delta;
                if (mRotateSpeed < -ROTATE_MAX_SPEED)
                {
                    mRotateSpeed = -ROTATE_MAX_SPEED;
                }
            }
        }
    }

    private UnityEngine.Camera mMainCam = null;

    /// <summary>
    /// Caches Camera.main on first use; after OnClose clears mMainCam, it is fetched again.
    /// </summary>
    private UnityEngine.Camera mainCam
    {
        get
        {
            if (mMainCam == null)
            {
                mMainCam = UnityEngine.Camera.main;
            }
            return mMainCam;
        }
    }

    private UnityEngine.Transform mCharRoot = null;

    /// <summary>
    /// Lazily resolves the transform of the user entity's position instance. The do/while(false)
    /// lets either null check break out, leaving the cache null so the lookup is retried on the
    /// next access.
    /// </summary>
    private UnityEngine.Transform charRoot
    {
        get
        {
            if (mCharRoot == null)
            {
                do
                {
                    T3GameClient.UserEntity szUserEnity = T3GameClient.Singleton<T3GameClient.EntityManager>.Instance.GetUserEntity();
                    if (szUserEnity == null)
                    {
                        break;
                    }

                    T3GameClient.Instance szCharInstance = szUserEnity.GetPosInstance();
                    if (szCharInstance == null)
                    {
                        break;
                    }

                    mCharRoot = szCharInstance.GetTransform();
                } while (false);
            }
            return mCharRoot;
        }
    }

    /// <summary>
    /// Forwards the zoom amount to SmoothCameraAdvanced; callers pass per-frame amounts that are
    /// already scaled by time or by swipe distance.
    /// </summary>
    private void ZoomInOut(float delta)
    {
        SmoothCameraAdvanced.SetControls(delta);
    }

    private void RotateChar(float delta)
    {
        if (charRoot == null)
        {
            return;
        }

        // Turns around the local Y axis by delta degrees.
        charRoot.Rotate(0, delta, 0);
    }

    // photo
    private void TakePhoto()
    {
        // Does nothing when no main camera exists.
        if (mainCam == null)
        {
            return;
        }

        string actualSavePath = Application.persistentDataPath + "/wxshare.jpg";

        // Screen-sized target with a 24-bit depth buffer. It is cleared to transparent by blitting
        // a 2x2 fully clear texture, so areas the camera does not draw stay empty.
        RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24, RenderTextureFormat.ARGB32);
        rt.Create();
        rt.DiscardContents(false, true);
        Texture2D texClear = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        texClear.SetPixel(0, 0, Color.clear);
        texClear.SetPixel(0, 1, Color.clear);
        texClear.SetPixel(1, 0, Color.clear);
        texClear.SetPixel(1, 1, Color.clear);
        texClear.Apply();
        Graphics.Blit(texClear, rt);
        UnityEngine.Object.Destroy(texClear);
        texClear = null;

        // render mainCam watnt to hide ui
        int mask = mainCam.cullingMask;
        // XOR toggles the UI layer bit in the culling mask for this one render; the original mask
        // is restored right after.
        mainCam.cullingMask ^= 1 << UnityEngine.LayerMask.NameToLayer("UI");

        mainCam.targetTexture = rt;
        mainCam.Render();
        mainCam.targetTexture = null;

        mainCam.cullingMask = mask;

        // The info camera is kept disabled and is enabled only for this render, which draws its
        // output over the scene in the same texture.
        if (mInfoCam != null)
        {
            mInfoCam.enabled = true;
            mInfoCam.targetTexture = rt;
            mInfoCam.Render();
            mInfoCam.targetTexture = null;
            mInfoCam.enabled = false;
        }

        // ReadPixels reads from RenderTexture.active, so the capture is made active for the read
        // and the previous active texture is restored afterwards.
        RenderTexture backupRT = RenderTexture.active;

        RenderTexture.active = rt;

        Texture2D tex = new Texture2D(rt.width, rt.height, TextureFormat.ARGB32, false);

        tex.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);

        tex.Apply();

        RenderTexture.active = backupRT;

        // Destroyed with a 0.5 second delay rather than immediately.
        UnityEngine.Object.Destroy(rt, 0.5f);

        string ext = System.IO.Path.GetExtension(actualSavePath).ToLower();
        // Path.GetExtension returns the extension with its dot, so ext is ".jpg" here and the
        // image is encoded as JPG at quality 100; any other extension would use PNG.
        byte[] bytes = ext == "jpg" || ext == ".jpg" ? tex.EncodeToJPG(100) : tex.EncodeToPNG();

        Destroy(tex);

        string dir = Path.GetDirectoryName(actualSavePath);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        // OpenWrite does not truncate an existing file, so SetLength at the written position cuts
        // off leftover bytes from a longer earlier photo.
        FileStream fs = System.IO.File.OpenWrite(actualSavePath);
        fs.Write(bytes, 0, bytes.Length);
        fs.SetLength(fs.Position);
        fs.Flush();
        fs.Close();
        fs.Dispose();
        Debug.Log("pic saved at : " + actualSavePath);

        // With the Share flag off, the saved path goes to ShareManager's ToMyZone share; otherwise
        // it goes to PlatformManger's share call together with the user's battle score.
        if (!T3GameClient.Singleton<DiffManagerKorea>.GetInstance().Share)
        {
            // send to wx
            ShareManager.GetInstance().ShareImage(ShareManager.ShareType.ToMyZone, actualSavePath);
	}
	else
	{
		PlatformManger.instance.KakaoSharePic(actualSavePath, T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity().GetBatScore());
	}
    }

    private void CloseWindow()
    {
        // Closes this panel by name through CloseWindowToRollback.
        GameUIManager.instance.CloseWindowToRollback("photograph_panel");
    }
}
