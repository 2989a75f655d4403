/*
 * Routes keyboard bindings to callbacks and hosts the input generators and camera helpers used by
 * the client. CustomManager keeps one CustomEvent per ECustomEvent value in a 29-slot array
 * indexed by the enum's integer value. A slot must first be filled by SetCustomEvent before
 * SetCustomKey can attach a modifier-and-key combination to it. CustomEvent.KeysPress then
 * compares the stored modifiers with the caller's values, polls Unity's Input for the key and
 * invokes the registered handler. Init builds the joystick and mouse generators, OnUpdate drives
 * the mouse one each frame, and the other methods forward camera and touch-move settings to
 * SmoothCameraAdvanced, the player prefs and the client event queue.
 */
using System;
using UnityEngine;

namespace T3GameClient
{
    /// <summary> 单个键盘事件 </summary>
    public class CustomEvent
    {
        /// <summary>
        /// Callback run when the bound combination matches; it receives the event id, so one
        /// handler can serve several slots.
        /// </summary>
        public delegate void CustomEventHandle(ECustomEvent cEvent);
        public CustomEventHandle OnCustomEvent = null;

        /// <summary>
        /// Modifier and key values compared by KeysPress; they keep their initial content until
        /// SetCustomKey is called.
        /// </summary>
        private SCustom CustomCode;
        private ECustomEvent EventID = ECustomEvent.Undefine;

        /// <summary>
        /// Sets only the id and handler; the key combination is left as it was.
        /// </summary>
        public void SetCustomEvent(ECustomEvent eventId, CustomEventHandle customEvent)
        {
            EventID = eventId;
            OnCustomEvent = customEvent;
        }

        /// <summary>
        /// Values are stored as given and later compared for exact equality, so a modifier field
        /// holds whatever the caller encodes, e.g. 0 for none or a KeyCode value such as LeftShift.
        /// </summary>
        public void SetCustomKey(Int16 ctrl, Int16 alt, Int16 shift, Int16 key)
        {
            CustomCode.Ctrl = ctrl;
            CustomCode.Alt = alt;
            CustomCode.Shift = shift;
            CustomCode.Key = key;
        }

        /// <summary>
        /// Returns true, and invokes the handler if one is set, when the stored modifiers equal the
        /// passed ones exactly and the key test for this id passes; otherwise returns false. The
        /// key test depends on the id: movement and digits One to Eight use Input.GetKey, so they
        /// fire on every frame the key is held, while all other ids use GetKeyDown and fire only on
        /// the frame of the press. For example, LogShow stores LeftShift in the shift field, so a
        /// call passing 0 for shift never matches it.
        /// </summary>
        public bool KeysPress(Int16 ctrl, Int16 alt, Int16 shift)
        {
            switch (EventID)
            {
                case ECustomEvent.MoveUp:
                    {
                        // For movement the fixed arrow key also counts, so arrows keep working
                        // after the bound key is changed; the modifiers must still match.
                        if (CustomCode.Ctrl == ctrl && CustomCode.Alt == alt && CustomCode.Shift == shift && (Input.GetKey((KeyCode)CustomCode.Key) || Input.GetKey(KeyCode.UpArrow)))
                        {
                            if (OnCustomEvent != null)
                            {
                                OnCustomEvent(EventID);
                            }
                            return true;
                        }
                    }
                    break;
                case ECustomEvent.MoveDown:
                    {

                        if (CustomCode.Ctrl == ctrl && CustomCode.Alt == alt && CustomCode.Shift == shift && (Input.GetKey((KeyCode)CustomCode.Key) || Input.GetKey(KeyCode.DownArrow)))
                        {
                            if (OnCustomEvent != null)
                            {
                                OnCustomEvent(EventID);
                            }
                            return true;
                        }
                    }
                    break;
                case ECustomEvent.MoveLeft:
                    {
                        if (CustomCode.Ctrl == ctrl && CustomCode.Alt == alt && CustomCode.Shift == shift && (Input.GetKey((KeyCode)CustomCode.Key) || Input.GetKey(KeyCode.LeftArrow)))
                        {
                            if (OnCustomEvent != null)
                            {
                                OnCustomEvent(EventID);
                            }
                            return true;
                        }
                    }
                    break;
                case ECustomEvent.MoveRight:
                    {
                        if (CustomCode.Ctrl == ctrl && CustomCode.Alt == alt && CustomCode.Shift == shift && (Input.GetKey((KeyCode)CustomCode.Key) || Input.GetKey(KeyCode.RightArrow)))
                        {
                            if (OnCustomEvent != null)
                            {
                                OnCustomEvent(EventID);
                            }
                            return true;
                        }
                    }
                    break;
                // Only One to Eight repeat while held; Zero and Nine fall to the default branch
                // and fire once per press.
                case ECustomEvent.One:
                case ECustomEvent.Two:
                case ECustomEvent.Three:
                case ECustomEvent.Four:
                case ECustomEvent.Five:
                case ECustomEvent.Six:
                case ECustomEvent.Seven:
                case ECustomEvent.Eight:
                    {
                        if (CustomCode.Ctrl == ctrl && CustomCode.Alt == alt && CustomCode.Shift == shift && Input.GetKey((KeyCode)CustomCode.Key))
                        {
                            if (OnCustomEvent != null)
                            {
                                OnCustomEvent(EventID);
                            }
                            return true;
                        }
                    }
                    break;
                default:
                    {
                        if (CustomCode.Ctrl == ctrl && CustomCode.Alt == alt && CustomCode.Shift == shift && Input.GetKeyDown((KeyCode)CustomCode.Key))
                        {
                            if (OnCustomEvent != null)
                            {
                                OnCustomEvent(EventID);
                            }
                            return true;
                        }
                    }
                    break;
            }

            return false;
        }
    }

    /// <summary> 按键管理 </summary>
    public class CustomManager : Singleton<CustomManager>
    {
        private KeyCode KeyCtrl;
        private KeyCode KeyShift;
        private KeyCode KeyAlt;

        /// <summary>
        /// 自定义输入发生器---WSAD
        /// </summary>
        public KeyInput CustomInput;

        /// <summary>
        /// 自定义鼠标输入发生器
        /// </summary>
        public MouseInput CustomMouseInput;

        /// <summary>
        /// joystick虚拟摇杆的输入发生器
        /// </summary>
        public JoystickInput CustomJoystickInput;

        /// <summary> CustomEventHandle 外部注册的事件列表 </summary>
        CustomEvent[] CustomEventArray = new CustomEvent[29];

        /// <summary>
        /// Set by OnInputText to record whether text input is in progress.
        /// </summary>
        private bool mInputing = false;

        /// <summary>
        /// 穿透watch的dir
        /// </summary>
        private Vector3 mTmpDir = Vector3.zero;

        /// <summary> 初始化默认按键 </summary>
        private void InitDefaultCustom()
        {
            // 默认自定义
            SetCustomKey(ECustomEvent.Zero, 0, 0, 0, (short)KeyCode.Alpha0);
            // Each default goes through SetCustomKey, which ignores ids whose slot has not been
            // filled by SetCustomEvent, so these defaults apply only to events already registered;
            // registering an event afterwards replaces its slot and drops the default key.
            SetCustomKey(ECustomEvent.One, 0, 0, 0, (short)KeyCode.Alpha1);
            SetCustomKey(ECustomEvent.Two, 0, 0, 0, (short)KeyCode.Alpha2);
            SetCustomKey(ECustomEvent.Three, 0, 0, 0, (short)KeyCode.Alpha3);
            SetCustomKey(ECustomEvent.Four, 0, 0, 0, (short)KeyCode.Alpha4);
            SetCustomKey(ECustomEvent.Five, 0, 0, 0, (short)KeyCode.Alpha5);
            SetCustomKey(ECustomEvent.Six, 0, 0, 0, (short)KeyCode.Alpha6);
            SetCustomKey(ECustomEvent.Seven, 0, 0, 0, (short)KeyCode.Alpha7);
            SetCustomKey(ECustomEvent.Eight, 0, 0, 0, (short)KeyCode.Alpha8);
            SetCustomKey(ECustomEvent.Nine, 0, 0, 0, (short)KeyCode.Alpha9);
            //设置U键-切换角色
            SetCustomKey(ECustomEvent.UniqueZero, 0, 0, 0, (short)KeyCode.U);
            //唯一事件 设置键盘 X Y Z
            SetCustomKey(ECustomEvent.UniqueOne, 0, 0, 0, (short)KeyCode.X);
            SetCustomKey(ECustomEvent.UniqueTwo, 0, 0, 0, (short)KeyCode.Y);
            SetCustomKey(ECustomEvent.UniqueThree, 0, 0, 0, (short)KeyCode.Z);
            // 上下左右
            SetCustomKey(ECustomEvent.MoveUp, 0, 0, 0, (short)KeyCode.W);
            SetCustomKey(ECustomEvent.MoveDown, 0, 0, 0, (short)KeyCode.S);
            SetCustomKey(ECustomEvent.MoveLeft, 0, 0, 0, (short)KeyCode.A);
            SetCustomKey(ECustomEvent.MoveRight, 0, 0, 0, (short)KeyCode.D);
            SetCustomKey(ECustomEvent.SpeedUp, 0, 0, 0, (short)KeyCode.KeypadPlus);
            SetCustomKey(ECustomEvent.SpeedDown, 0, 0, 0, (short)KeyCode.KeypadMinus);
            SetCustomKey(ECustomEvent.Escape, 0, 0, 0, (short)KeyCode.Escape);

            // Here the shift argument carries KeyCode.LeftShift rather than 0, so KeysPress
            // matches these only when the caller passes that same value for shift.
            SetCustomKey(ECustomEvent.LogShow, 0, 0, (short)KeyCode.LeftShift, (short)KeyCode.Q);
            SetCustomKey(ECustomEvent.PackShow, 0, 0, (short)KeyCode.LeftShift, (short)KeyCode.B);
            SetCustomKey(ECustomEvent.RideMount, 0, 0, 0, (short)KeyCode.R);
            SetCustomKey(ECustomEvent.PickItem, 0, 0, 0, (short)KeyCode.F);
            SetCustomKey(ECustomEvent.ShowEntity, 0, 0, 0, (short)KeyCode.Keypad0);

            //TAB键绑定（目前用于用于拾取物品从掉落物信息里面）
            SetCustomKey(ECustomEvent.TabKey, 0, 0, 0, (short)KeyCode.Tab);

            ////////////////////////////GM按键start////////////////////////////
            SetCustomKey(ECustomEvent.TestKey, 0, 0, (short)KeyCode.LeftShift, (short)KeyCode.T); // 激活Command按键 leftshift+T
            // X is also given to UniqueOne above; each slot is checked on its own, so one X press
            // can match both when both are registered.
            SetCustomKey(ECustomEvent.XPKey, 0, 0, 0, (short)KeyCode.X); // 加活力快捷键

            ////////////////////////////GM按键end////////////////////////////
        }

        /// <summary>
        /// Must run before OnUpdate can drive mouse input, because OnUpdate skips a null
        /// CustomMouseInput.
        /// </summary>
        public void Init()
        {
            CustomJoystickInput = new JoystickInput();
            CustomJoystickInput.OnInit();

            //鼠标输入
            CustomMouseInput = new MouseInput();
        }

        public void OnInputText(bool input)
        {
            mInputing = input;
        }

        /// <summary> 更新事件列表 </summary>
        public void OnUpdate()
        {
            // All per-frame input work is skipped while a scene change is in progress.
            if (UserController.ScenceChanging)
            {
                return;
            }

            //鼠标Update
            if (CustomMouseInput != null)
            {
                CustomMouseInput.OnUpdate();
            }
        }

        /// <summary> 设置按键对应的事件 </summary>
        public void SetCustomEvent(ECustomEvent eventId, CustomEvent.CustomEventHandle customEvent)
        {
            // Ids outside 0 to 28 are ignored. A fresh CustomEvent replaces any earlier one in the
            // slot, so a key set before this call is lost and SetCustomKey must be called again
            // afterwards.
            if ((int)eventId < 0 || (int)eventId >= CustomEventArray.Length)
            {
                return;
            }

            CustomEventArray[(int)eventId] = new CustomEvent();
            CustomEventArray[(int)eventId].SetCustomEvent(eventId, customEvent);
        }

        /// <summary> 设置按键的功能键值 </summary>
        public void SetCustomKey(ECustomEvent eventId, Int16 ctrl, Int16 alt, Int16 shift, Int16 key)
        {
            // Does nothing for out-of-range ids or for slots not yet created by SetCustomEvent.
            if ((int)eventId < 0 || (int)eventId >= CustomEventArray.Length)
            {
                return;
            }

            if (CustomEventArray[(int)eventId] == null)
            {
                return;
            }

            CustomEventArray[(int)eventId].SetCustomKey(ctrl, alt, shift, key);
        }

        /// <summary>
        /// 计算当前的按照的方向
        /// </summary>
        public Vector3 GetDownDir()
        {
            // Picks a fixed, non-normalized ground-plane vector from the current camera sight:
            // LeftTop gives (1,0,1), RightTop gives (1,0,-1), any other sight gives (1,0,0), so
            // the diagonal results have length about 1.414. The field is reused, but Vector3 is a
            // struct, so each caller receives its own copy.
            switch (SmoothCameraAdvanced.Instance.SightType)
            {
                case SmoothCameraAdvanced.CameraSight.LeftTop:
                    {
                        mTmpDir.Set(1, 0, 1);
                    }
                    break;
                case SmoothCameraAdvanced.CameraSight.RightTop:
                    {
                        mTmpDir.Set(1, 0, -1);
                    }
                    break;
                default:
                    {
                        mTmpDir.Set(1, 0, 0);
                    }
                    break;
            }
            return mTmpDir;
        }

        /// <summary>
        /// 初始化field-相机的初始化
        /// </summary>
        public void OnT3HelperCameraInit(Transform entityTransform)
        {
            // while the camera watch at target and the real time distance
            SmoothCameraAdvanced.Instance.OnInit(null);
            // Runs after OnInit(null), so the target transform is attached to an already
            // initialized camera.
            SmoothCameraAdvanced.Instance.SetCameraTransfom(entityTransform);
        }

        /// <summary>
        /// 设置镜头朝向--给T3helper使用
        /// </summary>
        /// <param name="sightType"></param>
        public void SetT3HelperCameraSight(int sightType)
        {
            // The int must be the integer value of a CameraSight member; it is cast directly.
            SmoothCameraAdvanced.Instance.SightType = (SmoothCameraAdvanced.CameraSight)sightType;
        }

        /// <summary>
        /// 每帧刷新镜头位置
        /// </summary>
        public void OnT3HelperCameraUpdate()
        {
            SmoothCameraAdvanced.Instance.OnUpdate();
        }

        /// <summary>
        /// 设置是否touch移动
        /// </summary>
        /// <param name="isTouch"></param>
        public void SetTouchMove(bool isTouch)
        {
            // Persists the choice first, then updates the live controller flag, then queues an
            // event whose single boolean parameter carries the new state; the parameter is skipped
            // if AddEvent returns null.
            T3GameClient.Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysConfigBool("T3SS.PLAYERTOUCHMOVE", isTouch);
            UserController.GetInstance().IsTouchMove = isTouch;

            //发送事件,客户端收到此事件 会隐藏或者显示摇杆
            var mEvent = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GERockerTouch);
            if (mEvent != null)
            {
                mEvent.AddParameter(isTouch);
            }
        }
    }
}
