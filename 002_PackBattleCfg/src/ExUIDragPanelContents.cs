using UnityEngine;


/// <summary>
/// Attaching this script to an object will make it respond to drag events by sending them to the specified Draggable Panel.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUIEx/Interaction/Drag Panel Contents")]
public class ExUIDragPanelContents : MonoBehaviour
{
    public ExUIDraggablePanel draggablePanel;

    [HideInInspector][SerializeField] private UIPanel panel;

    void Awake()
    {

        // The serialized panel reference is used only once, to find or add an ExUIDraggablePanel
        // on it. It is then cleared so this runs a single time.
        if (panel != null)
        {
            if (draggablePanel == null)
            {
                draggablePanel = panel.GetComponent<ExUIDraggablePanel>();
                if (draggablePanel==null)
                {
                    draggablePanel = panel.gameObject.AddComponent<ExUIDraggablePanel>();
                }
            }
            panel = null;
        }
        SetChildBoxCllider();

    }

    public void SetChildBoxCllider()
    {
        var childColliders = gameObject.GetComponentsInChildren<BoxCollider>();
        foreach (var child in childColliders)
        {
            // Every child with a box collider has its press and drag passed to the panel, so
            // touching page content still drags the pages; the object itself is skipped.
            if (child == null || child.gameObject == this.gameObject)
            {
                continue;
            }
            var eventListener = child.gameObject.GetComponent<UIEventListener>();

            if (eventListener == null)
            {
                eventListener = child.gameObject.AddComponent<UIEventListener>();
            }
            // This replaces any press or drag handlers already on the listener instead of adding
            // to them.
            eventListener.onPress = On_Press;
            eventListener.onDrag = On_Drag;
        }
    }

    void Start()
    {
        // If there is no target, try to find the draggable panel on the parent
        if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<ExUIDraggablePanel>(gameObject);
    }

    public void On_Press(GameObject go, bool pressed)
    {
        OnPress(pressed);
    }

    public void On_Drag(GameObject go, Vector2 delta)
    {
        OnDrag(delta);
    }

    /// <summary>
    /// Notification sent by UICamera.
    /// </summary>

    void OnPress(bool pressed)
    {
        // activeSelf is checked rather than activeInHierarchy, so events still pass on while a
        // parent is inactive.
        if (enabled && gameObject.activeSelf && draggablePanel != null) draggablePanel.Press(pressed);
    }

    void OnDrag(Vector2 delta)
    {
        if (enabled && gameObject.activeSelf && draggablePanel != null) draggablePanel.Drag(delta);
    }
}
