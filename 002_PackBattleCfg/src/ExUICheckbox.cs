/*
 * Makes a widget act as a checkbox or, when typed as a radio box, as one member of a mutually
 * exclusive group. The group is each ExUICheckbox under radioButtonRoot, inactive ones included,
 * that shares this one's type and root. It is built in Start and rebuilt whenever the number of
 * descendants differs from the group size. Before Start, Set only records the state. After Start,
 * a change updates the check sprite's alpha and, when a radio box is turned on, switches every
 * other group member off. Clicks toggle the state and then raise onClickEvent.
 */
using UnityEngine;
 using System.Collections.Generic;

 /// <summary>
/// Very simple script that makes it act similar to a toggle button.
/// </summary>
[AddComponentMenu("NGUIEx/UI/Checkbox")]
public class ExUICheckbox : ExUIWidget
{
    public delegate void VoidFun();
	public VoidFun onClickEvent;
	
	public enum CheckboxType
	{
		Type_Checkbox,
		Type_Radiobox,
		/// <summary>
		/// CBT_MUTEX is an alias with the same value as Type_Radiobox.
		/// </summary>
		CBT_MUTEX = Type_Radiobox,
	}
 
     public CheckboxType	type		= CheckboxType.Type_Checkbox;
     public UISprite		checkSprite	= null;
    public UISprite backSprite = null;
     public bool			startsChecked	= true;
	 public Transform radioButtonRoot = null;
	 public bool optionCanBeNone = false;

	 private UIWidget.Pivot mPivot = UIWidget.Pivot.Center;
 
     bool mChecked = true;
     bool mStarted = false;
     Transform mTrans;
    public List<ExUICheckbox> mCheckboxGroup = new List<ExUICheckbox>();

    public bool isChecked {
        get { return mChecked; }
        set { Set(value); }
    }

    public UIWidget.Pivot pivot
    {
        get
        {
            return mPivot;
        }
        set
        {
            if (value != mPivot)
            {
                mPivot = value;
                if (backSprite != null)
                {
                    backSprite.pivot = mPivot;
                }

                if (checkSprite != null)
                {
                    checkSprite.pivot = mPivot;
                }

                NGUITools.AddWidgetCollider(gameObject);
            }
        }
    }

    protected override void OnExWidgetDestroy()
    {
        onClickEvent = null;

        checkSprite = null;
        backSprite = null;
        radioButtonRoot = null;
        mTrans = null;

        mCheckboxGroup.Clear();
        mCheckboxGroup = null;
    }


    void Awake () 
	{
		mTrans = transform;

        if (checkSprite != null) checkSprite.alpha = startsChecked ? 1f : 0f;
		
		// Defaults the group root to the parent, so sibling checkboxes form the group.
		if(radioButtonRoot==null)
			radioButtonRoot = mTrans.parent;
	}
 
     void Start () 
	{
         Debug.Log("-----------------------------------------");
         // Inverting mChecked first makes Set(startsChecked) take the change branch: with
         // startsChecked true, mChecked becomes false, so Set(true) shows the sprite and unchecks
         // the other radio boxes.
         mChecked = !startsChecked;
         mStarted = true;
		
		 SetCheckBoxGroup();
		 Set(startsChecked);
    }

    void OnClick()
    {
		if (enabled)
		{
        	// A checked radio box ignores clicks unless optionCanBeNone allows clearing it, while
        	// onClickEvent still fires in every case, even when disabled.
        	if (!(type == CheckboxType.Type_Radiobox && isChecked && !optionCanBeNone))
        		isChecked = !isChecked;
		}
		
		if( onClickEvent != null )
		{
			onClickEvent();
		}
    }

    void Set (bool state)	
	{
		if(HasNewNode())
		{
			SetCheckBoxGroup();
		}
		
		 if (!mStarted)
		 {
			 mChecked = state;
			 startsChecked = state;

            if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
		 }
		 else if (mChecked != state)	 
		 {
			if ( radioButtonRoot != null )
			{
				if(state == true && type == CheckboxType.Type_Radiobox)
				{
					for(int i = 0; i < mCheckboxGroup.Count; i++)
					{
						if(mCheckboxGroup[i] != this)
						{
							// Set(false) on a member that has not started only stores false as its
							// startsChecked, so that member's own Start applies it later.
							mCheckboxGroup[i].Set(false);
						}
					}
				}
			}
			 
            mChecked = state;

            if (checkSprite != null) checkSprite.alpha = mChecked ? 1f : 0f;
         }
     }
	 
	 private bool HasNewNode()
	 {
		if(radioButtonRoot!=null)
		{
			ExUICheckbox[] checkboxList = radioButtonRoot.GetComponentsInChildren<ExUICheckbox>(true);
			if(checkboxList.Length==mCheckboxGroup.Count)
			{
				return false;
			}
		}
		 return true;
	 }
	
	 private void SetCheckBoxGroup()
	 {
		 if(radioButtonRoot!=null)
		 {
			 mCheckboxGroup.Clear();
			ExUICheckbox[] checkboxList = radioButtonRoot.GetComponentsInChildren<ExUICheckbox>(true);
			for(int i = 0 , maxCount = checkboxList.Length; i < maxCount; ++i)
			{
				ExUICheckbox checkbox = checkboxList[i];
				if( checkbox.type == this.type && checkbox.radioButtonRoot == this.radioButtonRoot)
				{
					mCheckboxGroup.Add(checkbox);
				}
			}
		 }
	 }
	 
	public override string ToString()
	{
		return " name:" + transform.parent.gameObject.name + ",selected:" + isChecked.ToString();
	}
}
