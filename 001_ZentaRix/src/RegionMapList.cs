/*
 * Builds one page of a region map inside a list item: from a CRegionChapterDetail it clones a
 * hidden Pot template into dungeon markers, road chests and one region chest, and places them at
 * coordinates from the CRegionMapManager singleton. Init must run first to find the template and
 * the map texture. InitRegionInfo then destroys the previous clones and rebuilds in a fixed order,
 * because later steps read the page index, sheet id and star total set by earlier ones. Star
 * counts and spawned chest objects go into shared lists on CRegionMapManager, keyed by page index
 * and dungeon group type. Button clicks open the battle or star award windows with parameters read
 * from this item's fields.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;

internal class RegionMapList : EXUIListItemTest
{
	/// <summary>
	/// Looks the shader up by name on first read and caches it in m_TextureShader, so later reads
	/// skip Shader.Find while the cached value is not null.
	/// </summary>
	public UnityEngine.Shader TextureShader {
        get 
        {
            if (m_TextureShader == null)
            {
                m_TextureShader = Shader.Find("Unlit/Transparent Colored");
            }
            return m_TextureShader;
        }
    }

	/// <summary>
	/// Drops the map texture reference and empties the marker and region name lists before the base
	/// release; spawned clones are destroyed only by ClearObj.
	/// </summary>
	public override void Release()
	{
		c_MapTexture = null;
		ChapterObj.Clear ();
		c_regionNameList.Clear ();
		base.Release ();
	}

	/// <summary>
	/// Returns without doing anything for a null object; otherwise it destroys clones from any
	/// earlier page, then binds the root, the Map texture and the Pot template.
	/// </summary>
	public override void Init(GameObject obj)
	{
		if (null == obj) {
				return;		
		}

		ClearObj ();
		base.Init (obj);
		c_Obj = obj;
		c_MapTexture = ObjectCommon.GetChildComponent<UITexture>(obj, "Map");	
		c_ClonePot = ObjectCommon.GetChild(obj,"Pot",false);
		if(null != c_ClonePot)
		{
			// The template itself stays hidden; each marker and chest is a clone that is switched
			// on separately.
			c_ClonePot.SetActive(false);
		}	
		
	}

	public void InitRegionInfo(CRegionChapterDetail tempGroup, int i)
	{
		if (null == tempGroup) 
			return;
		
		// ClearObj must run before c_RoadChestList is replaced and before SetRegionInfo clears
		// ChapterObj, because it uses the old counts of both lists to find the Road and Pot clones
		// to destroy.
		ClearObj ();
		c_regionNameList.Clear ();
		c_RoadChestList = new List<GameObject>();
		// Index and sheet id are stored first because SetStarNum, the chest positions and the
		// chest checks read mindex and c_regionSheetId.
		SetIndex (i);
		SetSheetID (tempGroup.RegionMapSheetId);
		SetRegionInfo (tempGroup.RegionDetailList);
		SetBoxList (tempGroup.ChestList);
		// Runs after SetRegionInfo, which sets mCurChapterAllStar, the value the region chest
		// compares against.
		SetChapterBox (tempGroup.AllStarReward);
	}

	public void InitMapTex(UnityEngine.Texture mapTex)
	{
		// Loads the texture named Map from UIResourceManager and assigns it only when both the
		// texture and the UITexture exist.
		UnityEngine.Texture tex = UIResourceManager.instance.GetTexture("Map");
		if(null != tex && c_MapTexture != null)
		{
			c_MapTexture.mainTexture = tex;
		}
		return;
	}

	/// <summary>
	/// Builds one Pot clone per dungeon, placed by its sheet name, with stars, arrow, sprite and
	/// click handler set. Nothing happens when the list or the template is null.
	/// </summary>
	void SetRegionInfo(List<DungeonDetail> subList)
	{
		if (subList == null || null == c_ClonePot )
			return;
		
		ChapterList = subList;
		ChapterObj.Clear ();
		int nSize = ChapterList.Count;
		// Full marks for the page are three stars per dungeon, counted over the whole list even if
		// entries are null or skipped: with 4 dungeons this is 12.
		mCurChapterAllStar = MAXSTAR * nSize;
		for (int i = 0; i < nSize; ++i)
		{
			if (null == subList[i])
				continue;

			GameObject obj = UnityEngine.Object.Instantiate(c_ClonePot) as GameObject;
			obj.transform.parent = c_Obj.transform;
			Vector2 vector = Singleton<CRegionMapManager>.GetInstance().GetMapVector2(subList[i].mDungeonSheetName);
			obj.transform.localPosition = vector;
			obj.transform.localScale = Vector3.one;
			// The names Pot0, Pot1 and so on use the list index, which is the name ClearObj
			// searches for.
			obj.name = "Pot" + i.ToString();
			obj.SetActive(true);
			SetStarNum(obj, subList[i]);

			GameObject parent = ObjectCommon.GetChild(obj, "pot", false);
			if (null != parent)
			{
				parent.SetActive(false);
			}
			
			UISprite img = ObjectCommon.GetChildUISprite(obj, "Img");
			GameObject arrowPic = ObjectCommon.GetChild(obj, "Arrow", false);
			// Arrows depend on whether this page is the tracked list. When TrakingIndex is -1, the
			// arrow shows on a dungeon without stars; otherwise it shows only on the tracked
			// index. On other pages all arrows are hidden.
			if (mindex == Singleton<DungeonManager>.GetInstance().TrakingList)
			{												
				if (Singleton<DungeonManager>.GetInstance().TrakingIndex == -1)
				{					
					if (null != img && null != arrowPic)
					{
						if (subList[i].BestStar <= 0) 
						{
							img.spriteName = "xiaoguanka";
							arrowPic.SetActive(true);
						}
						else
						{
							img.spriteName = "xiaoguanka";
							arrowPic.SetActive(false);
						}
						img.MakePixelPerfect();
					}
				}
				else if (null != img && null != arrowPic)
				{
					if (Singleton<DungeonManager>.GetInstance().TrakingIndex == i)
					{												
						arrowPic.SetActive(true);
					}
					else
					{
						arrowPic.SetActive(false);	
					}					
					if (subList[i].BestStar <= 0)
					{
						img.spriteName = "xiaoguanka";
					}
					else
					{
						img.spriteName = "xiaoguanka";
					}
					img.MakePixelPerfect();
				}
			}
			else if (null != img && null != arrowPic)
			{
				arrowPic.SetActive(false);
				if (subList[i].BestStar <= 0)
				{
					img.spriteName = "xiaoguanka";
				}
				else
				{
					img.spriteName = "xiaoguanka";
				}
				img.MakePixelPerfect();
			}
			
			ExUIButton btn = obj.GetComponent<ExUIButton>();
			if (null != btn)
			{
				// The list index is stored on the button so OnClickTab can find the DungeonDetail
				// again.
				btn.OnButtonSender = new ExUIButton.OnButtonToSender(OnClickTab);
				btn.data = i;
				// Dungeons without stars keep a visible name label; those with stars hide it.
				if (subList[i].BestStar <= 0)
				{
					btn.normalSprite = "xiaoguanka";
					btn.hoverSprite = "xiaoguanka";
					btn.pressedSprite = "xiaoguanka";
					btn.disableSprite = "xiaoguanka";
					UILabel label = ObjectCommon.GetChildUILabel(obj, "Label");
					if(null != label)
					{
						label.text = ChapterList[i].StaticSheet.Name;
					}
				}
				else
				{
					btn.normalSprite = "xiaoguanka";
					btn.hoverSprite = "xiaoguanka";
					btn.pressedSprite = "xiaoguanka";
					btn.disableSprite = "xiaoguanka";
					UILabel label = ObjectCommon.GetChildUILabel(obj, "Label");
					if(null != label)
					{
						label.gameObject.SetActive(false);
					}
				}
			}
			ChapterObj.Add(obj);
			GameObject line = ObjectCommon.GetChild(obj, "line", false);
			if(null != line)
			{
				line.SetActive(false);
			}

			// The first dungeon with no stars ends the loop after its marker is built, so later
			// dungeons get no marker. Its arrow shows if it is the tracked index or if nothing is
			// tracked, and DungeonManager.m_IsContinue is set to false.
			if (subList[i].BestStar <= 0)
			{				
				if (Singleton<DungeonManager>.GetInstance().TrakingIndex == i)
				{				
					arrowPic.SetActive(true);
				}
				else
				{
					arrowPic.SetActive(false);	
				}
				if (Singleton<DungeonManager>.GetInstance().TrakingIndex == -1)
				{													
							arrowPic.SetActive(true);
				}
				Singleton<DungeonManager>.GetInstance().m_IsContinue = false;
				break;
			}
		}
	}


	/// <summary>
	/// Adds the dungeon's score stars to every CStarNum entry in m_StarNumList whose type and index
	/// match the current group type and this page, and appends a new entry when none matches.
	/// </summary>
	void SetStarNum(GameObject obj, DungeonDetail mapInfo)
	{				
		int star = mapInfo.GetScoreStar ();
		bool isItem = false;
		for (int i = 0; i < Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Count; ++i)
		{
			if (null == Singleton<CRegionMapManager>.GetInstance().m_StarNumList[i])
			{
				continue;
			}
			if (Singleton<CRegionMapManager>.GetInstance().m_StarNumList[i].type == Singleton<DungeonManager>.GetInstance().GetDungeonGroupType() && 
			    mindex == Singleton<CRegionMapManager>.GetInstance().m_StarNumList[i].index)
			    {
                    isItem = true;
				    Singleton<CRegionMapManager>.GetInstance().m_StarNumList[i].StarNum += star;
			    }
		}
		if(!isItem)
		{
			CStarNum temp = new CStarNum();
			temp.type = Singleton<DungeonManager>.GetInstance().GetDungeonGroupType();
			temp.index = mindex;
			temp.StarNum = star;
			Singleton<CRegionMapManager>.GetInstance().m_StarNumList.Add(temp);
		}


		// Star sprites S0 to S2: with star 2, S0 and S1 get xingxing and S2 gets xinghui; with
		// star 0 all three are hidden.
		for (int i=0; i<MAXSTAR; ++i)
		{
			c_StarArray[i] = ObjectCommon.GetChildUISprite(obj, "S"+i);
			if (null != c_StarArray[i])
			{
				if (star == 0)
				{
					c_StarArray[i].gameObject.SetActive(false);
				}
				else if (i < star)
				{
					c_StarArray[i].spriteName = "xingxing";
				}
				else
				{
					c_StarArray[i].spriteName = "xinghui";
				}
			}
		}
	}

	/// <summary>
	/// Builds the single Region clone at this page's region chest position, with its sprite chosen
	/// by the page's star total.
	/// </summary>
	void SetChapterBox(CRegionBoxReward boxReward)
	{
		if (null == boxReward)
			return;


		GameObject obj = UnityEngine.Object.Instantiate(c_ClonePot) as GameObject;
		obj.transform.parent = c_Obj.transform;
		Vector2 vector = Singleton<CRegionMapManager>.GetInstance().GetRegionChestVector2(mindex);
		obj.transform.localPosition =vector;
		obj.transform.localScale = Vector3.one;
		obj.name = "Region";

		GameObject bgobj = ObjectCommon.GetChild(obj, "bg1", false);
		if(null != bgobj)
		{
			bgobj.SetActive(false);
		}

		// If IsRegionChest is true for this sheet, the clone is hidden; otherwise it is shown with
		// the closed or the open sprite.
		bool isChest = Singleton<CRegionMapManager>.GetInstance().IsRegionChest(c_regionSheetId);
		UISprite img = ObjectCommon.GetChildUISprite(obj, "Img");
		// c_StarNum is the stored total from m_StarNumList, which SetRegionInfo has just added to.
		// It stays below mCurChapterAllStar until every dungeon has three stars; for example, 11
		// of 12 keeps the closed sprite.
		c_StarNum = Singleton<CRegionMapManager>.GetInstance().GetStarNum(mindex, Singleton<DungeonManager>.GetInstance().GetDungeonGroupType());
		if (null != img)
		{
			if(isChest)
			{
				obj.SetActive(false);
			}
			else
			{
				
				if (c_StarNum < mCurChapterAllStar)
				{
					img.spriteName = "jinxiangweikai";
				}
				else
				{
					img.spriteName = "jinxiangdakai";
				}
				obj.SetActive(true);
			}
			img.MakePixelPerfect();
		}

		// Registers this clone as the page's region award object in the shared list.
		GetObjList(obj);
		GameObject arrowPic = ObjectCommon.GetChild(obj, "Arrow", false);
		if(null != arrowPic)
		{
			arrowPic.SetActive(false);
		}
		for (int i=0; i<MAXSTAR; ++i)
		{
			c_StarArray[i] = ObjectCommon.GetChildUISprite(obj, "S" + i);
			if (null != c_StarArray[i] && null != c_StarArray[i].gameObject)
			{
				c_StarArray[i].gameObject.SetActive(false);
			}
		}

		UILabel label = ObjectCommon.GetChildUILabel(obj, "Label");
		if(null != label)
		{
			NGUITools.SetActiveSelf(label.gameObject, false);
		}

		ExUIButton btn = obj.GetComponent<ExUIButton>();
		if (null != btn)
		{
			btn.OnButtonSender = new ExUIButton.OnButtonToSender(OnClickRegionChest);
			// This button carries the page index, not a list position.
			btn.data = mindex;
			if (c_StarNum < mCurChapterAllStar)
			{
				btn.normalSprite = "jinxiangweikai";
				btn.hoverSprite = "jinxiangweikai";
				btn.pressedSprite = "jinxiangweikai";
				btn.disableSprite = "jinxiangweikai";
			}
			else
			{
				btn.normalSprite = "jinxiangdakai";
				btn.hoverSprite = "jinxiangdakai";
				btn.pressedSprite = "jinxiangdakai";
				btn.disableSprite = "jinxiangdakai";
			}
		}
	}

	/// <summary>
	/// Creates one Road clone per non-null reward, placed at the road chest coordinates for this
	/// page and position.
	/// </summary>
	void SetBoxList(List<CRegionBoxReward> boxList)
	{
		if (null == boxList)
			return;

		int nSize = boxList.Count;
		for (int i = 0; i < nSize; ++i)
		{
			if (null == boxList[i])
				continue;


			GameObject obj = UnityEngine.Object.Instantiate(c_ClonePot) as GameObject;
			obj.transform.parent = c_Obj.transform;
			Vector2 vector = Singleton<CRegionMapManager>.GetInstance().GetRoadChestVector2(mindex, i);
			obj.transform.localPosition = vector;
			obj.transform.localScale = Vector3.one;
			obj.name = "Road" + i;

			GameObject bgobj = ObjectCommon.GetChild(obj, "bg1", false);
			if(null != bgobj)
			{
				bgobj.SetActive(false);
			}

			// The clone is hidden when IsRoadChest is true for this sheet and index; otherwise its
			// sprite shows whether the region named in m_NeedPassedRegion has ClearanceTimes above
			// zero.
			bool isChest = Singleton<CRegionMapManager>.GetInstance().IsRoadChest(c_regionSheetId, i);
			UISprite img = ObjectCommon.GetChildUISprite(obj, "Img");
			if (null != img)
			{
				if(isChest)
				{
					obj.SetActive(false);
				}
				else
				{					
					// A sheet id of 0 from the name lookup leaves the sprite as it is.
					uint nSheetId = Singleton<SheetManager>.GetInstance().GetSheetIDByName(boxList[i].m_NeedPassedRegion);
					if(nSheetId != 0)
					{
						nodeDetail = Singleton<DungeonManager>.GetInstance().GetRegionDetail(nSheetId);
						if(nodeDetail != null)
						{
							if(nodeDetail.ClearanceTimes > 0)
							{
								img.spriteName = "yinxiangdakai";
							}
							else
							{
								img.spriteName = "yinxiangweikai";
							}
						}
					}
					obj.SetActive(true);
				}
				img.MakePixelPerfect();
			}
			GameObject arrowPic = ObjectCommon.GetChild(obj, "Arrow", false);
			if(null != arrowPic)
			{
				arrowPic.SetActive(false);
			}
			// Names are added in the same order as the buttons' data values, so OnClickRoadChest
			// can index this list with sender.data.
			c_regionNameList.Add(boxList[i].m_NeedPassedRegion);
			for (int j=0; j<MAXSTAR; ++j)
			{
				c_StarArray[j] = ObjectCommon.GetChildUISprite(obj, "S" + j);
				if (null != c_StarArray[j] && null != c_StarArray[j].gameObject)
				{
					c_StarArray[j].gameObject.SetActive(false);
				}

			}
			
			UILabel label = ObjectCommon.GetChildUILabel(obj, "Label");
			if(null != label)
			{
				NGUITools.SetActiveSelf(label.gameObject, false);
			}

			ExUIButton btn = obj.GetComponent<ExUIButton>();
			if (null != btn)
			{
				btn.OnButtonSender = new ExUIButton.OnButtonToSender(OnClickRoadChest);
				btn.data = i;
				// The button sprites follow nodeDetail, the field set by the most recent
				// successful region lookup; while it is null they stay unchanged.
				if(null != nodeDetail)
				{
					if(nodeDetail.ClearanceTimes > 0)
					{
						btn.normalSprite = "yinxiangdakai";
						btn.hoverSprite = "yinxiangdakai";
						btn.pressedSprite = "yinxiangdakai";
						btn.disableSprite = "yinxiangdakai";
					}
					else
					{
						btn.normalSprite = "yinxiangweikai";
						btn.hoverSprite = "yinxiangweikai";
						btn.pressedSprite = "yinxiangweikai";
						btn.disableSprite = "yinxiangweikai";
					}
				}
			}
			// c_RoadChestList is replaced with a new list for each redraw in InitRegionInfo.
			// ClearObj uses its count to find the "Road" children to destroy.
			c_RoadChestList.Add(obj);
		}		
		// After the loop, the full list is stored as this page's award list.
		GetObjSubList(c_RoadChestList);
	}

	/// <summary>
	/// Sets regionAward on the first m_TeleAwardList entry whose index equals this page and
	/// returns; otherwise it fills the node field and appends it.
	/// </summary>
	void GetObjList(GameObject obj)
	{
        bool isItem = false;
		for (int i = 0 ; i < Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList.Count ; ++i)
		{
			if (null == Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList[i])
			{
				continue;
			}
			if (Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList[i].index == mindex)
			{
                isItem = true;
				Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList[i].regionAward = obj;
                return;
			}
		}
		if(!isItem)
		{
			// A new node is filled and added by either GetObjList or GetObjSubList.
			// After the first add, the page index is found in the list, so the second call updates
			// that entry and does not add another.
			node = new CObjList();
			node.index = mindex;
			node.sheetId = c_regionSheetId;
			node.regionAward = obj;
			Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList.Add(node);
		}
	}

	/// <summary>
	/// Works like GetObjList, but stores the road chest list in awardList.
	/// </summary>
	void GetObjSubList(List<GameObject> objList)
	{
        bool isItem = false;
		for (int i = 0 ; i < Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList.Count ; ++i)
		{
			if (null == Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList[i])
			{
				continue;
			}
			if (Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList[i].index == mindex)
			{
                isItem = true;
				Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList[i].awardList = objList;
                return;
			}
		}
		if(!isItem)
		{
			node = new CObjList();
			node.index = mindex;
			node.sheetId = c_regionSheetId;
			node.awardList = objList;
			Singleton<CRegionMapManager>.GetInstance().m_TeleAwardList.Add(node);
		}
	}

	/// <summary>
	/// Hides the base SetIndex with new and only stores the page index.
	/// </summary>
	private new void SetIndex(int i)
	{
		mindex = i;
	}

	private void SetSheetID(uint sheetID)
	{
		c_regionSheetId = sheetID;
	}

	void OnClickRegionChest(ExUIWidget sender)
	{

		if (null == sender)
			return;
		
		// The window parameters are type 0, the region sheet id, and a flag: 1 while stars are
		// below full marks, 0 once they reach it.
		List<string> paramList = new List<string>();
		paramList.Add("0");
		paramList.Add(c_regionSheetId.ToString());
		if (c_StarNum < mCurChapterAllStar)
		{
			paramList.Add("1");
		}
		else
		{
			paramList.Add("0");
		}
        GameUIManager.instance.ShowWindow("star_award_panel", true, paramList);
	}

	void OnClickRoadChest(ExUIWidget sender)
	{
		if (null == sender)
			return;
		
		// The window parameters start with type 1, the chest position and the sheet id.
		List<string> paramList = new List<string>();
		paramList.Add("1");
		paramList.Add(sender.data.ToString());
		paramList.Add(c_regionSheetId.ToString());
		// In range, the required region name is added, then the index of every chapter with that
		// sheet name, so zero or several indexes may follow. Out of range, two empty strings are
		// added instead. Example: data 1, names A and B, and chapters A, B and C give 1, 1, id, B,
		// 1.
		if(sender.data < c_regionNameList.Count)
		{
			paramList.Add(c_regionNameList[sender.data]);
			for(int i = 0; i < ChapterList.Count; ++i)
			{
				if(null == ChapterList[i])
				{
					continue;
				}
				if(ChapterList[i].mDungeonSheetName == c_regionNameList[sender.data])
				{
					paramList.Add(i.ToString() );
				}
			}
		}else
		{
			paramList.Add(string.Empty);
			paramList.Add(string.Empty);
		}

        GameUIManager.instance.ShowWindow("star_award_panel", true, paramList);
	}

    /// <summary>
    /// Sets the clicked dungeon as current in DungeonManager before showing battle_info_panel; an
    /// index at or beyond ChapterList.Count is ignored.
    /// </summary>
    void OnClickTab(ExUIWidget sender)
    {
		if (null == sender || null == ChapterList)
			return;

		if (sender.data < ChapterList.Count)
		{
			Singleton<DungeonManager>.GetInstance().SetCurrentDungeonDetail(ChapterList[sender.data]);
            GameUIManager.instance.ShowWindow("battle_info_panel", true);
		}
	}

	/// <summary>
	/// Destroys spawned clones by looking them up under c_Obj by name, not by reference: Pot0 up to
	/// the ChapterObj count, the single Region clone, and Road0 up to the c_RoadChestList count.
	/// Unity's Destroy takes effect at the end of the frame.
	/// </summary>
	void ClearObj()
	{
		if (null == ChapterObj)
		{
			return;
		}
		for (int i = 0; i < ChapterObj.Count; ++i)
		{
			
			GameObject chapterObj = ObjectCommon.GetChild(c_Obj, "Pot" + i, false);
			if(null !=chapterObj)
			{				
				GameObject.Destroy(chapterObj);
			}
		}
		GameObject regionObj = ObjectCommon.GetChild(c_Obj, "Region", false);
		if(null != regionObj)
		{
			GameObject.Destroy(regionObj);
		}
		for (int i = 0; i < c_RoadChestList.Count; ++i)
		{
			GameObject roadObj = ObjectCommon.GetChild(c_Obj, "Road" + i, false);
			if (null != roadObj)
			{
				GameObject.Destroy(roadObj);
			}
		}
		
	}

	/// <summary>
	/// Stars per dungeon; it sizes c_StarArray and bounds every star loop.
	/// </summary>
	private const int MAXSTAR = 3;

	private UnityEngine.Shader m_TextureShader;
	private UITexture c_MapTexture;
	/// <summary>
	/// Scratch slots refilled for each clone, so they hold the sprites of the clone processed last.
	/// </summary>
	private UISprite[] c_StarArray = new UISprite[MAXSTAR];

	private GameObject c_Obj;
	private GameObject c_ClonePot;
	/// <summary>
	/// Holds the Pot clones made by SetRegionInfo; its count bounds ClearObj's search for them.
	/// </summary>
	private List<GameObject> ChapterObj = new List<GameObject>();
	private List<GameObject> c_RoadChestList = new List<GameObject>();
	private List<string> c_regionNameList = new List<string>();

	/// <summary>
	/// The dungeon list of the current page, read again by the click handlers.
	/// </summary>
	private List<DungeonDetail> ChapterList;
	/// <summary>
	/// Page index of this item, used as a key in the shared manager lists and in chest positions.
	/// </summary>
	private int mindex;
	
	private int c_StarNum;
	private uint c_regionSheetId;
	private DungeonDetail nodeDetail;
	/// <summary>
	/// Three times the dungeon count, set in SetRegionInfo.
	/// </summary>
	private int mCurChapterAllStar;

    /// <summary>
    /// Reused by GetObjList and GetObjSubList for each new shared-list entry.
    /// </summary>
    CObjList node = new CObjList();
}
