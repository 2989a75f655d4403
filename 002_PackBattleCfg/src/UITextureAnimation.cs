/*
 * Steps a UITexture through a grid of mX by mY cells on one texture by changing uvRect. It
 * advances one cell every 1/mFreq seconds and wraps after mTotal cells. init derives the frame
 * time and the cell size and must run before Update does any useful work. Start calls it, so code
 * that later changes mX, mY or mFreq has to call init again.
 */
using UnityEngine;
[RequireComponent(typeof(UITexture))]
 [ExecuteInEditMode]
public class UITextureAnimation : MonoBehaviour
{
    [HideInInspector]
    [SerializeField]
    protected int mX = 1;
    [HideInInspector]
    [SerializeField]
    protected int mY = 1;
    [HideInInspector]
    [SerializeField]
    protected int mTotal = 1;
    [HideInInspector]
    [SerializeField]
    protected float mFreq = 1;

    private float mDeltaT;
    private float mCurT;
    
    
    private int mCurNum;
    private float mStepU;
    private float mStepV;
    
    private UITexture mTexture;


    private UITexture texture
    {
        get
        {
            if(mTexture == null)
            {
                mTexture = GetComponent<UITexture>();
            }
            return mTexture;
        }
    }


    void Start()
    {

        init();

    }
    
    public void init()
    {
        
        
      
        mDeltaT = 1.0f / mFreq;
        mStepU = 1f / mX;
        mStepV = 1f / mY;
        
        


    }
    public void Update()
    {
        float deltaT = Time.deltaTime;


        mCurT += deltaT;
        if (mCurT >= mDeltaT)
        {

                
                // Subtracting keeps leftover time, but at most one cell advances per Update, even
                // when several intervals have passed.
                mCurT -= mDeltaT;


                mCurNum++;
                if (mCurNum >= mTotal)
                {
                    mCurNum -= mTotal;
                }

           
           
            // The cell column comes from mCurNum % mX, and v counts down from the top row. For
            // example, with mX=4 and mY=2, frame 5 gives u=0.25 and v=(2-1-1)/2=0.
            float u = (float)(mCurNum % mX) / mX;
            float v = (mY - 1 - mCurNum / mX) / (float)mY;
            Rect tmpuv = new Rect(u, v, mStepU, mStepV);
            
            texture.uvRect = tmpuv;
                
                
         
            
            
           
        }
        
        
        
    }
}
