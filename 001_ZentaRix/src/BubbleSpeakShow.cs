/*
 * Sends a speech-bubble request to BubbleSpeakPanel. The request is dropped while the main camera
 * has a BlurEffect. If the panel does not exist yet or is hidden, it is opened with an (entity,
 * content) list that its OnShow unpacks; otherwise the bubble is added to the panel directly.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using T3GameClient;

public class BubbleSpeakShow : T3GameClient.Singleton<BubbleSpeakShow>
{
    public BubbleSpeakShow()
    {

    }

    public void ShowBubbleChat(EntityCL entity, string content)
    {
        if (Camera.main == null || Camera.main.gameObject == null)
        {
            return;
        }

        BlurEffect blur = Camera.main.gameObject.GetComponent<BlurEffect>();
        if (blur != null)
        {
            return;
        }

        if (BubbleSpeakPanel.Instance == null 
            || !GameUIManager.instance.IsPanelVisible("chat_bubble_panel"))
        {
            List<object> bubbleChat = new List<object>();
            bubbleChat.Add(entity);
            bubbleChat.Add(content);
            GameUIManager.instance.ShowWindow("chat_bubble_panel", true, bubbleChat);
        }
        else
        {
            BubbleSpeakPanel.Instance.AddBubbleChat(entity, content);
        }
    }
}
