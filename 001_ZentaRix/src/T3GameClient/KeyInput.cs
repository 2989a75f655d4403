/*
 * Routes configurable input events to game actions for the one lazily created KeyInput. OnInit
 * binds each ECustomEvent to a handler through CustomManager, so it must run before any key has an
 * effect here. Each movement key adds an offset, chosen by the current camera sight, to the
 * accumulated DesiredDir and passes the total to OMoveDirectionEvent. The other handlers forward
 * to UI managers, the client event queue, the user controller or pet-order messages, or toggle the
 * UI's visibility.
 */
using UnityEngine;

namespace T3GameClient
{
    public class KeyInput
    {
        public delegate void MoveDirectionHandle(Vector3 pos);
        public delegate void SpeedModiferHandle(float entitySpeed);
        public delegate void OnShowEntity();

        /// <summary>
        /// The move and show events are null-checked before use, but OnSpeedModifer is called
        /// directly. It must therefore be set before SpeedUp or SpeedDown fires in a debug build.
        /// </summary>
        public MoveDirectionHandle OMoveDirectionEvent;
        public SpeedModiferHandle OnSpeedModifer;
        public OnShowEntity ShowEvent;

	    private static KeyInput instance = null;
	    private bool hideOnNextPress = true;

	    /// <summary>
	    /// The instance is created on the first call and reused afterwards; nothing in this class
	    /// resets it.
	    /// </summary>
	    public static KeyInput GetInstance()
	    {
		    if(instance == null)
		    {
			    instance = new KeyInput();
		    }

		    return instance;
	    }

        public void OnInit()
        {
            //技能
            for (int i = 0; i < 10; ++i)
            {
                // Casting SkillKey0 + i for i = 0..9 binds ten consecutive enum values, so this
                // relies on those values being contiguous. The loop below does the same for four
                // values starting at ExpressionAction0.
                Singleton<CustomManager>.GetInstance().SetCustomEvent((ECustomEvent)((int)ECustomEvent.SkillKey0 + i), this.SkillKeyInpt);
            }

            //表情
            for (int j = 0; j < 4; ++j)
            {
                Singleton<CustomManager>.GetInstance().SetCustomEvent((ECustomEvent)((int)ECustomEvent.ExpressionAction0 + j), this.SkillKeyInpt);
            }

            //角色移动
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.MoveLeft, MoveKeyInput);
            // All four directions share MoveKeyInput, which tells them apart by the cEvent passed
            // in.
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.MoveDown, MoveKeyInput);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.MoveRight, MoveKeyInput);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.MoveUp, MoveKeyInput);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.SpeedUp, SpeedUpInput);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.SpeedDown, SpeedDownInput);

            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.Escape, ShowWindow);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.LogShow, ShowLogPanel);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.RideMount, RideMount);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.ShowEntity, ShowEntity);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.PickItem, PickItem);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.PackShow, ShowPackPanel);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.TabKey, TabKeyInput);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.TestKey, OnTest);
            Singleton<CustomManager>.GetInstance().SetCustomEvent(ECustomEvent.XPKey, OnXPEffect);
        }

        public void SpeedUpInput(ECustomEvent cEvent)
        {
            // Speed changes take effect only in debug builds, in steps of +0.4 or -0.4.
            if (Debug.isDebugBuild)
            {
                this.OnSpeedModifer(0.4f);
            }
        }

        public void SpeedDownInput(ECustomEvent cEvent)
        {
            if(Debug.isDebugBuild)
            {
                this.OnSpeedModifer(-0.4f);
            }
        }

        /// <summary>
        /// MoveKeyInput only ever adds to DesiredDir, so this is the only place in the class that
        /// returns it to zero.
        /// </summary>
        public void ResetDir()
        {
            DesiredDir.Set(0, 0, 0);
        }

        /// <summary>
        /// The direction is accumulated, not normalised: under LeftTop, MoveLeft then MoveDown
        /// gives (1,0,-1)+(1,0,1) = (2,0,0). Outside Follow mode, y is only ever assigned to
        /// itself.
        /// </summary>
        private Vector3 DesiredDir = Vector3.zero;
        public void MoveKeyInput(ECustomEvent cEvent)
        {
            // Without a camera the key is ignored: DesiredDir keeps its value and no event fires.
            if (null == SmoothCameraAdvanced.Instance)
            {
                return;
            }

            switch(SmoothCameraAdvanced.Instance.SightType)
            {
                // LeftTop maps each key to a diagonal step on x and z; the y assignments change
                // nothing.
                case SmoothCameraAdvanced.CameraSight.LeftTop:
                    {
                        switch (cEvent)
                        {
                            case ECustomEvent.MoveLeft:
                                DesiredDir.x += 1.0f;
                                DesiredDir.y = DesiredDir.y;
                                DesiredDir.z += -1.0f;
                                break;
                            case ECustomEvent.MoveDown:
                                DesiredDir.x += 1.0f;
                                DesiredDir.y = DesiredDir.y;
                                DesiredDir.z += 1.0f;
                                break;
                            case ECustomEvent.MoveRight:
                                DesiredDir.x += -1.0f;
                                DesiredDir.y = DesiredDir.y;
                                DesiredDir.z += 1.0f;
                                break;
                            case ECustomEvent.MoveUp:
                                DesiredDir.x += -1.0f;
                                DesiredDir.y = DesiredDir.y;
                                DesiredDir.z += -1.0f;
                                break;
                        }
                    }
                    break;
                // These are the LeftTop steps turned a quarter turn about y: MoveUp adds (-1,0,1)
                // here but (-1,0,-1) under LeftTop.
                case SmoothCameraAdvanced.CameraSight.RightTop:
                    {
                        //计算人物移动的方向
                        switch (cEvent)
                        {
                            case ECustomEvent.MoveLeft:
                                DesiredDir.x += -1.0f;
                                DesiredDir.y = DesiredDir.y;
                                DesiredDir.z += -1.0f;
                                break;
                            case ECustomEvent.MoveDown:
                                DesiredDir.x += 1.0f;
                                DesiredDir.y = DesiredDir.y;
                                DesiredDir.z += -1.0f;
                                break;
                            case ECustomEvent.MoveRight:
                                DesiredDir.x += 1.0f;
                                DesiredDir.y = DesiredDir.y;
                                DesiredDir.z += 1.0f;
                                break;
                            case ECustomEvent.MoveUp:
                                DesiredDir.x += -1.0f;
                                DesiredDir.y = DesiredDir.y;
                                DesiredDir.z += 1.0f;
                                break;
                        }
                    }
                    break;
                // Follow view: the offset is rotated by the camera rotation each time. Only the new
                // key's offset is rotated, so earlier contributions are not rotated again.
                case SmoothCameraAdvanced.CameraSight.Follow:
                    {
                        switch (cEvent)
                        {
                            // Before rotation, left is -x, right +x, up +z and down -z. The
                            // self-assignments above each rotation change nothing.
                            case ECustomEvent.MoveLeft:
                                this.DesiredDir.x = this.DesiredDir.x;
                                this.DesiredDir.y = this.DesiredDir.y;
                                this.DesiredDir.z = this.DesiredDir.z;

                                DesiredDir += SmoothCameraAdvanced.CameraDir * new Vector3(-1, 0, 0);
                                break;
                            case ECustomEvent.MoveDown:
                                this.DesiredDir.x = this.DesiredDir.x;
                                this.DesiredDir.y = this.DesiredDir.y;
                                this.DesiredDir.z = this.DesiredDir.z;

                                DesiredDir += SmoothCameraAdvanced.CameraDir * new Vector3(0, 0, -1);

                                break;
                            case ECustomEvent.MoveRight:
                                this.DesiredDir.x = this.DesiredDir.x;
                                this.DesiredDir.y = this.DesiredDir.y;
                                this.DesiredDir.z = this.DesiredDir.z;

                                DesiredDir += SmoothCameraAdvanced.CameraDir * new Vector3(1, 0, 0);

                                break;
                            case ECustomEvent.MoveUp:
                                this.DesiredDir.x = this.DesiredDir.x;
                                this.DesiredDir.y = this.DesiredDir.y;
                                this.DesiredDir.z = this.DesiredDir.z;

                                DesiredDir += SmoothCameraAdvanced.CameraDir * new Vector3(0, 0, 1);

                                break;
                        }
                    }
                    break;
                // Any other sight uses axis steps: left -z, right +z, up -x, down +x. For example,
                // MoveUp twice from zero gives (-2,0,0).
                default:
                    {
                        //计算人物移动的方向
                        switch (cEvent)
                        {
                            case ECustomEvent.MoveLeft:
                                this.DesiredDir.x = this.DesiredDir.x;
                                this.DesiredDir.y = this.DesiredDir.y;
                                this.DesiredDir.z += -1;
                                break;
                            case ECustomEvent.MoveDown:
                                this.DesiredDir.x += 1;
                                this.DesiredDir.y = this.DesiredDir.y;
                                this.DesiredDir.z = this.DesiredDir.z;
                                break;
                            case ECustomEvent.MoveRight:
                                this.DesiredDir.x = this.DesiredDir.x;
                                this.DesiredDir.y = this.DesiredDir.y;
                                this.DesiredDir.z += 1;
                                break;
                            case ECustomEvent.MoveUp:
                                this.DesiredDir.x += -1;
                                this.DesiredDir.y = this.DesiredDir.y;
                                this.DesiredDir.z = this.DesiredDir.z;
                                break;

                        }
                    }
                    break;
            }

            //计算移动方向
            if (this.OMoveDirectionEvent != null)
            {
                // The whole accumulated vector is passed, not just this key's offset. Vector3 is
                // passed by value, so handlers cannot change DesiredDir through it.
                OMoveDirectionEvent(DesiredDir);
            }
        }

        private void CloseTargetPanel()
        {
            LorvoNor.MsgEntity.SelectTarget(255);
        }

        //Esc
        public void ShowWindow(ECustomEvent cEvent)
        {
            // The target panel is closed only when the name is exactly the empty string; a null
            // name does not match. The GEESCEntity event is queued either way.
            if (string.Empty == GameUIManager.instance.GetESCWindowName())
            {
                CloseTargetPanel();
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEESCEntity);
        }

        /// <summary>
        /// Toggles between hiding the UI and restoring it; hideOnNextPress records whether the next
        /// press hides (true) or restores (false).
        /// </summary>
        public void ShowPackPanel(ECustomEvent cEvent)
        {
            if (hideOnNextPress == true)
            {
                hideOnNextPress = false;
                HideAllPanel();
            }
            else
            {
                hideOnNextPress = true;
                // Restoring reuses SceneUiManager's scene-load-end handler, passing null.
                Singleton<SceneUiManager>.GetInstance().OnLoadSceneEnd(null);
            }
        }

        private void HideAllPanel()
        {
            // Hides every panel, then shows again the windows named one per line in the text file.
            // The relative path is resolved against the process's working directory, and a missing
            // file makes the StreamReader constructor throw.
            GameUIManager.instance.HideAllPanel();
            System.IO.StreamReader file = new System.IO.StreamReader("Assets/Plugins/HideUI/ui.txt");
            string str = file.ReadToEnd();
            file.Close();

            System.Text.StringBuilder sb = new System.Text.StringBuilder(str);
            str = sb.ToString().Trim();
            // Splitting on both characters leaves an empty entry inside each CRLF: "A\r\nB" gives
            // ["A","","B"], and the empty entry is skipped below. Trim acts on the whole text, so
            // spaces at the ends of inner lines stay in the names.
            char[] separator = new char[2] { '\r', '\n' };
            string[] names = str.Split(separator);
            for (int i = 0; i < names.Length; i++)
            {
                if (string.IsNullOrEmpty(names[i]))
                {
                    continue;
                }
                GameUIManager.instance.ShowWindow(names[i]);
            }
        }

        //显示windows
        public void ShowLogPanel(ECustomEvent cEvent)
        {
            // AddEvent may return null; when it returns an event, that event's ID is set to
            // GEShowWindow again.
            ClientEvent cEvt = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEShowWindow);
            if (cEvt != null)
            {
                cEvt.SetID(Common.GameEventID.GEShowWindow);
            }
        }


        //技能
        public void SkillKeyInpt(ECustomEvent cEvent)
        {
        }

        //骑坐骑
        public void RideMount(ECustomEvent cEvent)
        {
        }

        //显示隐藏的模型
        public void ShowEntity(ECustomEvent cEvent)
        {
            // Does nothing when no handler is attached.
            if (null != ShowEvent)
            {
                ShowEvent();
            }
        }

        //捡物品
        public void PickItem(ECustomEvent cEvent)
        {
        }

        /// <summary>
        /// 召唤一只宠物
        /// </summary>
        /// <param name="cEvent"></param>
        public void MountAnimal(ECustomEvent cEvent)
        {
            // Mount, unmount and follow differ only in the order sent; each passes 1 as the second
            // argument.
            LorvoNor.MsgAnimals.SendBeastOrder(LorvoNor.MsgAnimals.BeastOrder.MOUNT, 1);
        }
        /// <summary>
        /// 传回宠物
        /// </summary>
        /// <param name="cEvent"></param>
        public void UnMountAnimal(ECustomEvent cEvent)
        {
            LorvoNor.MsgAnimals.SendBeastOrder(LorvoNor.MsgAnimals.BeastOrder.UNMOUNT, 1);
        }
        /// <summary>
        /// 宠物跟随
        /// </summary>
        /// <param name="cEvent"></param>
        public void AnimalFollow(ECustomEvent cEvent)
        {
            LorvoNor.MsgAnimals.SendBeastOrder(LorvoNor.MsgAnimals.BeastOrder.FOLLOW, 1);
        }

        public void TabKeyInput(ECustomEvent cEvent)
        {
            // Forwards the Tab key to UserController and ignores cEvent.
            Singleton<UserController>.GetInstance().TabKeyInput();
        }

        public void OnTest(ECustomEvent cEvent)
        {

        }


        public void OnXPEffect(ECustomEvent cEvent)
        {
        }

    }

}
