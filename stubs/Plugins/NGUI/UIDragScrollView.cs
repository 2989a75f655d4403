// Stand-in for the NGUI plug-in's UIDragScrollView: links a widget to the scroll view it drags.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
