/*
 * UI helpers for the xiuxian detail view. XiuXianPageItem caches one child object of a list item.
 * XiuxianDetailBallItem finds twelve dot sprites under a channel object, hides them all and sets
 * its frame sprite from XiuxianManager's per-channel background name; each later refresh then
 * shows the dots already reached. After Release the sprite array is null, and refresh calls return
 * without doing anything.
 */
using System.Text;
using Common;
using ZentaRix;
using UnityEngine;

namespace T3GameClient
{
    public class ChannelNode
    {
        public UIButton m_ChannelButton;
        public UILabel m_ChannelNameLabel;
        public UISlider m_ChannelSlider;
        public GameObject m_ChannelIcon;
        public UILabel m_OpenClassLabel;
        public int m_AlreadyTrialValue;
    }

    public class XiuXianPageItem : EXUIListItemTest
    {
        public GameObject mSprite=null;

        public override void Init(GameObject obj)
        {
            base.Init(obj);
            mObj = obj;
            // The child named ss2 is kept for the item's lifetime and dropped in Release before
            // the base release runs.
            mSprite = ObjectCommon.GetChild(obj, "ss2");
        }

        public override void Reset(GameObject parent)
        {
            base.Reset(parent);
        }

        public override void Release()
        {
            mSprite = null;
            base.Release();
        }
    }


    public class XiuxianDetailBallItem  
    {
        /// <summary>
        /// Sized by BALL_COUNTS; slot N holds the sprite found at dotN/ss for N from 0 to 11, or
        /// null when that child is missing.
        /// </summary>
        private UISprite[] m_BallSprites = new UISprite[BALL_COUNTS];
        private const byte BALL_COUNTS = 12;
       
        private ExUIRichLabel m_PointNameLabel;
        /// <summary>
        /// Indexed by line quality; GetSpriteName returns an empty name for any quality past the
        /// last entry.
        /// </summary>
        private string[] m_SpriteName = { "label_hui", "label_w", "label_g","label_b","label_p","label_o"};
        GameObject[] mBallLineGos = new GameObject[11];
        private Vector3 mRatelocalScale;
        private UISprite m_BgSp;
        private StringBuilderEx mString = new StringBuilderEx();

        public void Release()
        {
            for (int i = 0; i < m_BallSprites.Length;i++)
            {
                m_BallSprites[i] = null;
            }
            m_BallSprites = null;
            mString.Length = 0;
           
        }
        public void Init(GameObject obj, int channelIndex = 0)
        {
            if (obj == null)
            {
                return;
            }
           // Every dot starts hidden, and FlushSubShowinfo later turns on the ones already
           // reached.
           for (int i = 0; i < BALL_COUNTS; i++)
           {
               m_BallSprites[i] = ObjectCommon.GetChildUISprite(obj, "dot" + i + "/ss");
               if (m_BallSprites[i] != null)
               {
                   m_BallSprites[i].gameObject.SetActive(false);
               }

           }

            m_BgSp = ObjectCommon.GetChildUISprite(obj, "frame");
            if (m_BgSp != null)
            {
                // The background comes from the channel layout config, so a channel index with no
                // loaded layout gets an empty sprite name.
                m_BgSp.spriteName = Singleton<XiuxianManager>.GetInstance().GetChannelBgSpName(channelIndex);
            }
            
        }

        //刷新子界面显示为
        public void FlushSubShowinfo(int level,int showPoint, int index)
        {
            if (m_BallSprites == null)
            {
                return;
            }
            // Only the first showPoint dots are touched, and those before index are shown. For
            // example, showPoint 9 and index 4 show dots 0-3, hide dots 4-8 and leave dots 9-11 as
            // they were.
            for (int i = 0; i < showPoint; i++)
            {
                if (i >= m_BallSprites.Length || m_BallSprites[i] == null){continue;}
                m_BallSprites[i].gameObject.SetActive(i < index ? true : false);
            }
        }

        string GetSpriteName(int pointCount,int lineQuality,int index)
        {
            // Points before pointCount use the current quality's sprite and later points use the
            // previous quality's. For example, pointCount 3 and quality 2 give label_g for index 1
            // and label_w for index 5. Quality 0 past the count, or quality 6 and above, gives an
            // empty name.
            if (m_SpriteName == null || lineQuality >= m_SpriteName.Length)
            {
                return string.Empty;
            }

            if (index < pointCount)
            {
                return m_SpriteName[lineQuality];
            }
            else
            {
                if (lineQuality - 1 >= 0)
                {
                    return m_SpriteName[lineQuality - 1];
                }
            }

            return string.Empty;
        }
    }
}
