/*
 * Adapts touch gestures, a virtual on-screen joystick and a GameSir gamepad stick into delegate
 * events that other code subscribes to. OnInit creates persistent EasyTouch and EasyJoystick
 * objects, sizes the joystick through UpdateScreen and hooks the static EasyTouch, EasyJoystick
 * and GameSirController events to the handlers here. Touch handlers drop a gesture while
 * UICameraUtil reports the pointer over UI, pinches zoom the camera, and slippage gestures become
 * long-tap start, move and end events. Stick input from both sources is turned into a ground-plane
 * direction rotated to match the camera sight before OnMoveDirectionEvent is raised.
 */
using UnityEngine;

namespace T3GameClient
{
    /// <summary> 虚拟摇杆输入发生器 </summary>
    public class JoystickInput
    {
        /// <summary> MoveDirectionHandle </summary>
        public delegate void MoveDirectionHandle(Vector3 pos);
        /// <summary>
        /// Receives the X-Z movement direction built by either OnJoystickMove overload.
        /// </summary>
        public MoveDirectionHandle OnMoveDirectionEvent;

        public delegate void EasyTouchLongTapStart(Vector3 pos);
        public EasyTouchLongTapStart OnLongTapStartEvent;

        /// <summary>
        /// Gets the current finger position and the position where the slide began.
        /// </summary>
        public delegate void EasyTouchLongTapMove(Vector3 pos, Vector3 startPos);
        public EasyTouchLongTapMove OnLongTapMoveEvent;

        /// <summary>
        /// isOver is false when the gesture ended as a Cancel and true for any other ending.
        /// </summary>
        public delegate void EasyTouchLongTapEnd(Vector3 pos,bool isOver);
        public EasyTouchLongTapEnd OnLongTapEndEvent;

        public delegate void EasyTouchDown(Vector3 pos);
        public EasyTouchDown OnTouchDownEvent;
		
		public delegate void EasyTouchUp(Vector3 pos);
        public EasyTouchUp OnTouchUpEvent;

        /// <summary>
        /// Both components must exist before UpdateScreen runs, since it writes to easyJoystick and
        /// easyTouch. The hooks below are on static events, so each further call adds another
        /// subscription, except the GameSir hook, which checks for duplicates.
        /// </summary>
        public void OnInit()
        {
            GameObject goEasyTouch = new GameObject("easyTouch");
            GameObject goEasyJoystick = new GameObject("easyJoystick");
            easyTouch = goEasyTouch.AddComponent<EasyTouch>();
            easyJoystick = goEasyJoystick.AddComponent<EasyJoystick>();
            easyJoystick.interaction = EasyJoystick.InteractionType.EventNotification;
            
            easyJoystick.showDeadZone = false;
			easyJoystick.showZone = false;
			easyJoystick.showTouch = false;

            easyJoystick.speed.x = 3f;
			easyJoystick.speed.y = 3f;

            // Base radius, touch size and position in pixels of a 768-high reference screen;
            // UpdateScreen multiplies each by mScale.
            mZoneRadius = 150f;
            mTouchSize = 60f;
            mJoystickPos.x = 210f;
            mJoystickPos.y = 210f;
            UpdateScreen(Screen.width, Screen.height);

            // These are subscribed to events of the joystick.
            EasyJoystick.On_JoystickMove += OnJoystickMove;
            EasyJoystick.On_JoystickAllowTouch += On_JoystickAllowTouch;

            // These are subscribed to events of the touchpad.
            EasyTouch.On_PointInUI += screenPointInUI;
            EasyTouch.On_PinchIn += On_PinchIn;
            EasyTouch.On_PinchOut += On_PinchOut;

            EasyTouch.On_SlippageStart += On_SlippageStart;
            EasyTouch.On_SlippageEnd += On_SlippageEnd;
            EasyTouch.On_Slippage += On_Slippage;
            EasyTouch.On_TouchDown += On_TouchDown;
            EasyTouch.On_TouchUp += On_TouchUp;
            EasyTouch.On_LongTapStart += On_LongTapStart;

            EasyJoystick.On_JoystickMoveEnd += OnJoystickMoveEnd;

            //gamesir连接手柄事件
            SetGameSirDelegate(true);

            // Keeps both objects across scene loads so the touch and joystick components survive
            // scene changes.
            Object.DontDestroyOnLoad(goEasyTouch); //Dont destroy MovingJoy in brtween scene
            Object.DontDestroyOnLoad(goEasyJoystick); //Dont destroy MovingJoy in brtween scene
        }

		/// <summary>
		/// 更新摇杆的值
		/// </summary>
		public void UpdateScreen(int screenWidth,int screenHeight)
		{
	        // Scales from a 1280x768 reference: mScale is height/768, further multiplied by
	        // aspect/1.667 when the screen is narrower than 1280:768. For 1920x1080 the aspect
	        // 1.78 is wide enough, so mScale = 1080/768 ≈ 1.41, the joystick sits near (295,295)
	        // and the zone radius is about 211. For 1024x768 the aspect 1.33 gives mScale = 1 ×
	        // 1.33/1.667 = 0.8 and radius 120.
	        float excepteWidth = 1280.0f / 768.0f; 
	        float nowScreenWidth = (float)screenWidth / (float)screenHeight;
	        float baseHeight = Mathf.Max(2, 768);
	        //机器的高度和基准高度的比值涨幅
	        mScale = screenHeight / baseHeight;
	         if (nowScreenWidth < excepteWidth)
	        {
	              mScale *= nowScreenWidth / excepteWidth;
	        }
	        easyJoystick.area = EasyJoystick.DynamicArea.BottomLeft;
	        easyJoystick.DynamicJoystick = false;
	        easyJoystick.SetPosition(new Vector2(mJoystickPos.x * mScale, mJoystickPos.y * mScale));
	        easyJoystick.zoneRadius = mZoneRadius * mScale;
	        easyJoystick.TouchSize = mTouchSize * mScale;
	        easyTouch.StationnaryTolerance = 10000.0f;
	    }

        /// <summary>
        /// 重置摇杆的位置
        /// </summary>
        public void ResetJoystickPos()
        {
            // Reapplies the base position with the last computed mScale, so UpdateScreen must have
            // run for the scale to fit the screen.
            if (easyJoystick != null)
            {
				easyJoystick.SetPosition (mJoystickPos * mScale);
            }
        }

        /// <summary>
        /// Ignores inPos and returns the global over-UI flag, so every handler below tests whether
        /// the pointer is over UI at that moment rather than whether the given point is.
        /// </summary>
        public bool screenPointInUI(Vector2 inPos)
        {
            return UICameraUtil.isOverUI;
        }

        private bool On_JoystickAllowTouch(Gesture gesture)
        {
            return true;
        }

        /// <summary>
        /// 移动两个手指贴近屏幕，推近镜头
        /// </summary>
        /// <param name="gesture"></param>
        private void On_PinchIn(Gesture gesture)
        {
            // The zoom step is frame time × pinch delta / 4, e.g. 0.016 s × 20 / 4 = 0.08 passed
            // to SetControls; On_PinchOut passes the negative of the same value.
            if(screenPointInUI(gesture.finger0StartPosition) || screenPointInUI(gesture.finger1StartPosition))
            {
                return;
            }
            float angle = Time.deltaTime * gesture.deltaPinch / 4f;
            if (SmoothCameraAdvanced.Instance != null)
            {
                SmoothCameraAdvanced.SetControls(angle);
            }
        }

        /// <summary>
        /// 移动两个手指拉远屏幕，拉远镜头
        /// </summary>
        /// <param name="gesture"></param>
        private void On_PinchOut(Gesture gesture)
        {
            if (screenPointInUI(gesture.finger0StartPosition) || screenPointInUI(gesture.finger1StartPosition))
            {
                return;
            }
            float angle = Time.deltaTime * gesture.deltaPinch / 4f;
            if (SmoothCameraAdvanced.Instance != null)
            {
                SmoothCameraAdvanced.SetControls(-angle);
            }
        }

        /// <summary>
        /// 二次点击
        /// </summary>
        /// <param name="gesture"></param>
        private void On_TouchDown(Gesture gesture)
        {
            // Forwards the touch start point; the Vector2 widens to a Vector3 with z = 0.
            if (screenPointInUI(gesture.startPosition))
            {
                return;
            }
            if(OnTouchDownEvent != null)
            {
                OnTouchDownEvent(gesture.startPosition);
            }
        }

		/// <summary>
		/// Reports startPosition, not the release point, to OnTouchUpEvent.
		/// </summary>
		private void On_TouchUp(Gesture gesture)
		{
			if (screenPointInUI(gesture.startPosition))
			{
				return;
			}
			if(OnTouchUpEvent != null)
			{
				OnTouchUpEvent(gesture.startPosition);
			}
		}

        /// <summary>
        /// Empty; OnLongTapStartEvent is raised from On_SlippageStart instead.
        /// </summary>
        private void On_LongTapStart(Gesture gesture)
        {

        }

        /// <summary>
        /// 长按手指
        /// </summary>
        /// <param name="gesture"></param>
        private void On_SlippageStart(Gesture gesture)
        {
            if (screenPointInUI(gesture.startPosition))
            {
                return;
            }
            if(OnLongTapStartEvent != null)
            {
                OnLongTapStartEvent(gesture.startPosition);
            }
        }

        /// <summary>
        /// 长按滑动
        /// </summary>
        /// <param name="gesture"></param>
        private void On_Slippage(Gesture gesture)
        {
            if (screenPointInUI(gesture.position) || screenPointInUI(gesture.startPosition))
            {
                return;
            }
            if (OnLongTapMoveEvent != null)
            {
                // Passes both the current and starting positions so subscribers can measure the
                // drag.
                OnLongTapMoveEvent(gesture.position,gesture.startPosition);
            }
        }

        /// <summary>
        /// 手指离开屏幕
        /// </summary>
        /// <param name="gesture"></param>
        private void On_SlippageEnd(Gesture gesture)
        {
            // Only the end position is tested, so a slide ending while the UI flag is set raises
            // no end event even after start and move events were raised.
            if (screenPointInUI(gesture.position))
            {
                return;
            }
            if (OnLongTapEndEvent != null)
            {
                if (gesture.gesture == EasyTouch.GestureType.Cancel)
                {
                    OnLongTapEndEvent(gesture.position,false);
                }
                else
                {
                    OnLongTapEndEvent(gesture.position,true);
                }

            }
        }



		//对于摇杆的值做了处理,以前是根据当前的镜头来处理的,这里相机已做修改,应该是根据前景的物体来做
		Quaternion qLeft = Quaternion.Euler(0, 45.0f, 0);
		/// <summary>
		/// qLeft and qRight rotate by +45 and −45 degrees about Y to align stick input with the
		/// diagonal LeftTop and RightTop camera sights.
		/// </summary>
		Quaternion qRight = Quaternion.Euler(0, -45.0f, 0);

        public void OnJoystickMove(MovingJoystick move)
        {
            if (OnMoveDirectionEvent != null)
            {
                // Maps stick (x,y) to (-y,0,x) before rotating. Pushing up, (0,1), gives (-1,0,0);
                // under LeftTop the −45° rotation turns it into about (-0.707,0,-0.707), the
                // reverse of the (1,0,1) that CustomManager.GetDownDir returns for the same sight.
                // Sights other than the three listed pass the unrotated vector.
                tempPos.Set(-move.joystickValue.y, 0, move.joystickValue.x);
                switch (SmoothCameraAdvanced.Instance.SightType)
                {
                    case SmoothCameraAdvanced.CameraSight.LeftTop:
                        {
							tempPos = qRight * tempPos;
                        }
                        break;
                    case SmoothCameraAdvanced.CameraSight.RightTop:
                        {
							tempPos = qLeft * tempPos;
                        }
                        break;
                    case SmoothCameraAdvanced.CameraSight.Follow:
                        {
							// Follow uses a different mapping, (x,0,y), and then rotates by the
							// camera's own direction.
							tempPos.Set(move.joystickValue.x,0,move.joystickValue.y);
							tempPos = SmoothCameraAdvanced.CameraDir * tempPos;
                        }
                        break;
                }
                // tempPos is a reused field, but Vector3 is passed by value, so subscribers get a
                // copy.
                OnMoveDirectionEvent(tempPos);
            }
        }

        public void OnJoystickMoveEnd(MovingJoystick moveEnd)
        {

        }

        public void EnableEasyTouch(bool enable)
        {
            if(easyTouch != null)
            {
                if (enable == false)
                {
                    // Disabling first calls Clear and then sets enable; the joystick is toggled
                    // the same way afterwards.
                    easyTouch.Clear(); //禁止手势触控时调用
                }
                easyTouch.enable = enable;
            }

            EnableEasyJoystick(enable);
        }

        public void EnableEasyJoystick(bool enable)
        {
            // 如果手机上设置为点击移动的，或者平板，摇杆始终处于蒙皮状态
            if (enable)
            {
                // In touch-move mode an enable request is ignored and the joystick keeps its
                // current state; disabling always goes through.
                if (UserController.GetInstance().IsTouchMove)
                {
                    return;
                }
            }

            if (easyJoystick != null)
            {
                if(enable == false)
                {
                    // Disabling also turns off the virtual joystick before clearing the component
                    // flag.
                    easyJoystick.SetVirtualJoystick(false);
                }
                easyJoystick.enable = enable;
            }
        }

        public void OnJoystickMove(GameSirController.JoystickEventArgs args)
        {
            // Ignored while the UI reports the pointer over it or the stick is centered.
            if(GameUIManager.instance.isOverUI || args.joystickDirection == GameSirController.JoystickDirection.None)
            {
                return;
            }
            if (args != null)
            {
                Vector3 pos = new Vector3();

				// Gamepad mapping is (vertical,0,horizontal), unlike the (-y,0,x) used for the
				// touch joystick, and there is no Follow case, so under Follow and any other sight
				// the vector is sent unrotated.
				pos.Set(args.vertical,0,args.horizontal);
			
                switch (SmoothCameraAdvanced.Instance.SightType)
                {
                    case SmoothCameraAdvanced.CameraSight.LeftTop:
                        {
							pos = qRight * pos;
                        }
                        break;
                    case SmoothCameraAdvanced.CameraSight.RightTop:
                        {
							pos = qLeft * pos;
                        }
                        break;
                }
				
                if (OnMoveDirectionEvent != null)
                {
                    OnMoveDirectionEvent(pos);
                }
            }
        }

        // 设置GameSir回调
        public void SetGameSirDelegate(bool enable)
        {
            if (enable == true)
            {
                // Enabling adds the handler only if it is not yet in the invocation list; a new
                // delegate for the same method and target compares equal, so IndexOf finds an
                // existing subscription.
                System.Delegate[] delegateList = GameSirController.Instance.GetOnLeftJoystickUpdateDelegate();
                if (delegateList == null)
                {
                    GameSirController.Instance.OnLeftJoystickUpdate += OnJoystickMove;
                }
                else
                {
                    // 检查这个代理是否已经添加过了，不允许重复添加，防止涌现逻辑影响
                    if (System.Array.IndexOf(delegateList, new System.Action<GameSirController.JoystickEventArgs>(OnJoystickMove)) == -1)
                    {
                        GameSirController.Instance.OnLeftJoystickUpdate += OnJoystickMove;
                    }
                }
            }
            else
            {
                // Removing a handler that is not subscribed leaves the event unchanged.
                GameSirController.Instance.OnLeftJoystickUpdate -= OnJoystickMove;
            }
        }

        /// <summary>
        /// Base joystick position in 768-high reference pixels; changes take effect on the next
        /// UpdateScreen or ResetJoystickPos.
        /// </summary>
        public Vector2 mJoystickPos = Vector2.zero;
        private float mZoneRadius;
        private float mTouchSize;
        /// <summary>
        /// Stays 1 until UpdateScreen runs.
        /// </summary>
        float mScale = 1.0f;

        public EasyTouch easyTouch;
        public EasyJoystick easyJoystick;

        private Vector3 tempPos = Vector3.zero;
    }

}
