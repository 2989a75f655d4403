/*
 * While the pointer is over UI or the chat panel is open, OnUpdate only lets GameUIManager select
 * a window, and only when Platform is 0. Otherwise it calls OnMouseButtonUp on every call, not
 * only when a button is released.
 */
using UnityEngine;

namespace T3GameClient
{
    public class MouseInput
    {
        public delegate void MouseButtonUp();
        public MouseButtonUp OnMouseButtonUp;

        public UnityEngine.GameObject obj;

        private UnityEngine.GameObject plan;

        public void OnUpdate()
        {
            if (UICameraUtil.isOverUI || UIChatPanel2.ChatPanelOpen)
            {
                if(xyjClient.Setting.Platform == 0)
                {
                    GameUIManager.instance.SelectUIWindow();
                }
                return;
            }

            if (null != OnMouseButtonUp)
            {
                OnMouseButtonUp();
            }
        }
    }

}
