/*
 * Keeps two serialized lists of Transforms, one used when showing and one when closing, and passes
 * OnShow or OnClose on to the UIEffectControl found on each listed object. The count properties
 * resize their arrays and keep existing entries by index. The Add methods set a count and then
 * fill the array from a caller's array. mControl is a scratch reference that both forwarding loops
 * reuse.
 */
using UnityEngine;

[UnityEngine.ExecuteInEditMode]
[UnityEngine.AddComponentMenu("NGUIEx/Tween/UIMainEffectControl")]
public class UIMainEffectControl:MonoBehaviour{
    [SerializeField,HideInInspector]
    private bool m_TestShow=false;
    [SerializeField,HideInInspector]
    private bool m_TestClose=false;
    [SerializeField,HideInInspector]
    private bool m_Edit=false;

    #region//显示
    [SerializeField,HideInInspector]
    private int m_EffectCount=0;
    [HideInInspector,SerializeField]
    private Transform[] m_EffectObj;

    /// <summary>
    /// Changing the count first copies the first old-count entries into mEffectObj, then
    /// reallocates effectObj at the new size and copies back whatever fits. For example, going from
    /// 3 to 2 keeps entries 0 and 1, and going from 2 to 4 keeps entries 0 and 1 and leaves 2 and 3
    /// null.
    /// </summary>
    public int effectCount{
        get{
            return m_EffectCount;
        }
        set{
            if(effectObj==null ){
                effectObj=new Transform[value];
            }
            if(m_EffectCount !=value){
                mEffectObj=new Transform[m_EffectCount];
                for(int i=0;i<m_EffectCount;i++){
                    if(i>=effectObj.Length ||  effectObj[i]==null )continue;
                    mEffectObj[i]=effectObj[i];
                }
                m_EffectCount=value;
                effectObj=new Transform[value];
                for(int i=0;i<m_EffectCount;i++){
                    if(i>=mEffectObj.Length ||  mEffectObj[i]==null )continue;
                    effectObj[i]=mEffectObj[i];
                }
            }


        }
    }
    #endregion
    /// <summary>
    /// Only the reference is replaced; m_EffectCount is not updated, so the count and the array
    /// length can differ, and OnShow goes by the array length.
    /// </summary>
    public Transform[] effectObj{
        get{
            return m_EffectObj;
        }
        set{
            if(m_EffectObj!=value){
                m_EffectObj=value;
            }
        }
    }

    #region//关闭
    [SerializeField,HideInInspector]
    private int m_CloseEffectCount=0;
    [SerializeField,HideInInspector]
    private Transform[] m_CloseEffectObj;
    /// <summary>
    /// Uses the same resize-and-copy-back scheme as effectCount, on the close list and its own
    /// temporary array.
    /// </summary>
    public int closeEffectCount{
        get{
            return m_CloseEffectCount;
        }
        set{
            if(closeEffectObj==null ){
                closeEffectObj=new Transform[value];
            }
            if(m_CloseEffectCount!=value){
                mCloseEffectObj=new Transform[m_CloseEffectCount];
                for(int i=0;i<m_CloseEffectCount;i++){
                    if(i>=closeEffectObj.Length ||  closeEffectObj[i]==null )continue;
                    mCloseEffectObj[i]=closeEffectObj[i];
                }
                m_CloseEffectCount=value;
                closeEffectObj=new Transform[value];
                for(int i=0;i<m_CloseEffectCount;i++){
                    if(i>=mCloseEffectObj.Length ||  mCloseEffectObj[i]==null )continue;
                    closeEffectObj[i]=mCloseEffectObj[i];
                }
            }
        }
    }
    #endregion

    public Transform[] closeEffectObj{
        get{
            return m_CloseEffectObj;
        }
        set{
            if(m_CloseEffectObj!=value){
                m_CloseEffectObj=value;
            }
        }
    }


    private UIEffectControl mControl;
    private Transform[]mEffectObj;
    private Transform[]mCloseEffectObj;



    void Start(){

    }

    void OnDestroy(){
        effectObj=null;
        closeEffectObj=null;
        mControl=null;
    }
    /// <summary>
    /// Null slots and objects without a UIEffectControl are skipped, and afterwards mControl holds
    /// the last component found.
    /// </summary>
    public void OnShow(){
        if(effectObj==null )return;
        for(int i=0;i<effectObj.Length;i++){
            if(effectObj[i]==null ) continue;
            mControl=effectObj[i].GetComponent<UIEffectControl>();
            if(mControl!=null ){
                mControl.OnShow();
            }
        }
    }

    public void OnClose(){
        if(closeEffectObj==null )return;
        for(int i=0;i<closeEffectObj.Length;i++){
            if(closeEffectObj[i]==null ) continue;
            mControl=closeEffectObj[i].GetComponent<UIEffectControl>();
            if(mControl!=null ){
                mControl.OnClose();
            }
        }
    }
    /// <summary>
    /// The resize done by effectCount is thrown away when the array is replaced with a fresh one,
    /// so earlier entries are lost. Only the first min(count, obj.Length) items are copied, and obj
    /// must not be null.
    /// </summary>
    public void AddEffectObj(int count,Transform[] obj){
        effectCount=count;
        effectObj=new Transform[count];
        for(int i=0;i<effectCount;i++){
            if(i>=obj.Length || obj[i] ==null) continue;
            effectObj[i]=obj[i];
        }
    }
    /// <summary>
    /// Mirrors AddEffectObj for the close list.
    /// </summary>
    public void AddCloseEffectObj(int count ,Transform[] obj ){
        closeEffectCount=count;
        closeEffectObj=new Transform[count];
        for(int i=0;i<closeEffectCount;i++){
            if(i>=obj.Length || obj[i] ==null) continue;
            closeEffectObj[i]=obj[i];
        }
    }


}
