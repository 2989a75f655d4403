/*
 * For TYPE_BOTTOM, whenever the parent's Y scale changes, this keeps the object's height fixed in
 * the parent's scaled units. It also keeps its offset from the parent's local y = -0.5 line fixed
 * in those units. TYPE_NULL does nothing.
 */
using UnityEngine;

public class KeepLocalPosition : MonoBehaviour
{
    public enum LOCATION_TYPE
    {
        TYPE_NULL = 0,
        TYPE_BOTTOM = 1,
    }

    public LOCATION_TYPE mType = LOCATION_TYPE.TYPE_NULL;

    private float mScaleY;
    private float mAbsY;
    private float mSizeY;

    private float mOldParentSizeY;

    // Use this for initialization
    void Start () {
        if( null == gameObject)
        {
            return;
        }

        GameObject goParent = gameObject.transform.parent.gameObject;
        if( null == goParent)
        {
            return;
        }

        switch( mType )
        {
            case LOCATION_TYPE.TYPE_BOTTOM:
                {
                    mScaleY = -0.5f;           
                    // Stores (localY + 0.5) times the parent Y scale; e.g. localY -0.4 under scale
                    // 2 stores 0.2.
                    mAbsY = (gameObject.transform.localPosition.y - mScaleY) * goParent.transform.localScale.y;

                    mSizeY = transform.localScale.y * goParent.transform.localScale.y;

                    mOldParentSizeY = goParent.transform.localScale.y;
                    break;
                }
            default:
                {
                    break;
                }
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (null == gameObject)
        {
            return;
        }

        GameObject goParent = gameObject.transform.parent.gameObject;
        if (null == goParent)
        {
            return;
        }
        
        switch( mType )
        {
            case LOCATION_TYPE.TYPE_BOTTOM:
                {
                    // Recomputes only when the parent's Y scale differs from the last one seen.
                    // Continuing the example, scale 4 gives y = 0.2 / 4 - 0.5 = -0.45, and a child
                    // Y scale of 0.1 stored as 0.2 becomes 0.05.
                    if (mOldParentSizeY != goParent.transform.localScale.y)
                    {

                        float y = mAbsY / goParent.transform.localScale.y + mScaleY;
                        gameObject.transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);

                        float sizeY = mSizeY / goParent.transform.localScale.y;
                        gameObject.transform.localScale = new Vector3(transform.localScale.x, sizeY, transform.localScale.z);
                        mOldParentSizeY = goParent.transform.localScale.y;
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }


    }
}
