/*
 * A speech bubble that follows an entity's head: a sliced-sprite background sized to fit a text
 * label. SetBubbleChat stores the entity, text, depth layer and bubble type, picks a left or right
 * offset, then re-layers and resizes the bubble. UpdatePos, given an elapsed time by its caller,
 * places the bubble at the entity's head-bar position in UI space and counts down liftTime, which
 * callers read through GetLiftTime. Remove hides the bubble and resets its per-use state; Destroy
 * destroys the GameObject.
 */
using T3GameClient;
using UnityEngine;

public class UIBubbleChat : MonoBehaviour
{
	private const string mUIContentName = "l_text";

	private const string mUISprName = "s1";

	/// <summary>
	/// These offsets are added after the point is converted into UI-camera world space. lOffset
	/// shifts the bubble left, rOffset right, and both shift it down.
	/// </summary>
	public Vector3 lOffset = new Vector3(-0.18f, -0.15f, 0f);

	public Vector3 rOffset = new Vector3(0.18f, -0.15f, 0f);

	public Vector3 offset = Vector3.zero;

	private int mUILayer;

	private EntityCL currentEntity;

	private UISlicedSprite mSprite;

	private UILabel mContent;

	private Camera _mainCamera;

	/// <summary>
	/// Default slot number, restored by Remove, returned until an entity sets it.
	/// </summary>
	private int mSlot = 255;

	private float liftTime = CBubbleSpeakManager.Bubble_LiftTime;

	/// <summary>
	/// A static scratch vector shared by every bubble; it is meaningful only within one UpdatePos
	/// call.
	/// </summary>
	private static Vector3 TmpPosition = Vector3.zero;

	private BubbleType m_CurBubbleType = BubbleType.None;

	private string speakContent = string.Empty;

	public int UILayer => mUILayer;

	public BubbleType BubbleType => m_CurBubbleType;

	public void Awake()
	{
		mSprite = ObjectCommon.GetChildUISlicedSprite(base.gameObject, "s1");
		// Without the sprite, the label is never looked up and stays null, so InitLayer and Flush
		// do nothing.
		if (!(mSprite == null))
		{
			mContent = ObjectCommon.GetChildUILabel(base.gameObject, "l_text");
			if (mContent != null)
			{
				mContent.text = string.Empty;
			}
			InitLayer();
			Flush();
		}
	}

	public void InitLayer()
	{
		if (!(mSprite == null) && !(mContent == null))
		{
			// The label sits one depth above the sprite so the text draws over the background.
			mSprite.depth = mUILayer;
			mContent.depth = mUILayer + 1;
		}
	}

	public void Flush()
	{
		Vector3 localSize = Vector3.zero;
		if (!(mSprite == null) && !(mContent == null))
		{
			mContent.text = speakContent;
			localSize = mSprite.localSize;
			// The bubble size is the label size plus the sprite borders: x and z horizontally, y
			// and w vertically. A 120x30 label with borders of 10 gives 140x50.
			localSize.y = (float)(mContent.height + mSprite.border.y + mSprite.border.w);
			localSize.x = (float)(mContent.width + mSprite.border.x + mSprite.border.z);
			mSprite.SetDimensions((int)localSize.x, (int)localSize.y);
		}
	}

	public void UpdatePos(float time)
	{
		if (!(UICamera.mainCamera == null) && currentEntity != null)
		{
			if (_mainCamera == null)
			{
				_mainCamera = Camera.main;
			}
			// Takes the head-bar screen point from Camera.main, converts it to world space through
			// the UI camera, then flattens z to 0.
			TmpPosition = currentEntity.GetHeadBarPosNow(_mainCamera);
			TmpPosition = UICamera.mainCamera.ScreenToWorldPoint(TmpPosition) + offset;
			TmpPosition.z = 0f;
			base.transform.position = TmpPosition;
			// liftTime decreases only when the UI camera and the entity are both present.
			liftTime -= time;
		}
	}

	public void SetBubbleChat(EntityCL entity, string content, int layer, BubbleType type)
	{
		currentEntity = entity;
		m_CurBubbleType = type;
		speakContent = content;
		mUILayer = layer;
		liftTime = CBubbleSpeakManager.Bubble_LiftTime;
		// MLBubble and PLBubble use the left offset, None and PRBubble the right; any other type
		// keeps the previous offset.
		if (type == BubbleType.MLBubble || type == BubbleType.PLBubble)
		{
			offset = lOffset;
		}
		else if (type == BubbleType.None || type == BubbleType.PRBubble)
		{
			offset = rOffset;
		}
		// A null entity leaves the previous slot unchanged.
		if (entity != null)
		{
			mSlot = entity.GetSlot();
		}
		InitLayer();
		Flush();
	}

	public int GetEntitySlot()
	{
		return mSlot;
	}

	public bool SetActive(bool active)
	{
		if (base.gameObject != null)
		{
			base.gameObject.SetActive(active);
		}
		return true;
	}

	public float GetLiftTime()
	{
		return liftTime;
	}

	private void OnDestroy()
	{
		currentEntity = null;
		m_CurBubbleType = BubbleType.None;
		speakContent = string.Empty;
		mSprite = null;
		mContent = null;
	}

	public bool Destroy()
	{
		if (base.gameObject != null)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		return true;
	}

	/// <summary>
	/// Resets the entity, text, layer, slot and liftTime, but leaves the bubble type and offset as
	/// they were.
	/// </summary>
	public bool Remove()
	{
		if (base.gameObject != null)
		{
			base.gameObject.SetActive(value: false);
		}
		currentEntity = null;
		speakContent = string.Empty;
		mUILayer = 0;
		mSlot = 255;
		liftTime = CBubbleSpeakManager.Bubble_LiftTime;
		return true;
	}
}
