/*
 * A list row that shows one place where a material can be obtained. DataInit resolves a sheet name
 * as a dungeon, activity or shared-time dungeon sheet, in that order. It fills the name and level
 * labels and shows either the explore button or a level-requirement label. Init must run first so
 * the widgets are bound. Clicking the button raises a client event chosen by whichever kind flag
 * DataInit set.
 */
using UnityEngine;
using BellaZo;
using T3GameClient;
using Common;

public class GoExploreItem : EXUIListItemTest 
{
	private UILabel mDungeonLevel;
	private ExUIRichLabel mDungonName;
	private ExUIButton mExploreBtn;
	private UILabel mNotLevelLab;

	private string mSheetName;	//创建副本所使用的Sheet名称
	/// <summary>
	/// After DataInit at most one of these three flags is true. Each holds the matching Flush
	/// method's result, so a sheet that fails to display leaves its flag false and the button then
	/// does nothing.
	/// </summary>
	private bool mIsDungeon;	//该项目是否为副本
	private bool mIsActivity;	//该项目是否为活动
	private bool mIsDgShare;	//该项目是否共享时间副本

	public override void Init(GameObject obj)
	{
		base.Init(obj);
		mDungeonLevel = ObjectCommon.GetChildUILabel(obj,"level");
		if (mDungeonLevel != null)
		{
			mDungeonLevel.text = string.Empty;
		}
		mDungonName = ObjectCommon.GetChildRichLabel(obj,"name");
		if (mDungonName != null)
		{
			mDungonName.text = string.Empty;
		}
		mExploreBtn = ObjectCommon.GetChildExUIButton(obj,"b1");
		if (mExploreBtn != null)
		{
			mExploreBtn.OnButtonClick = OnClickExploreBtn;
		}
		mNotLevelLab = ObjectCommon.GetChildUILabel(obj,"l1");
		if (mNotLevelLab != null)
		{
			mNotLevelLab.text = string.Empty;
		}
	}

	/// <summary>
	/// 数据初始化
	/// </summary>
	/// <param name="sheetName">dungeonSheet 或 activitySheet 或 dgShareTimeSheet</param>
	public void DataInit(string sheetName)
	{
		if (string.IsNullOrEmpty(sheetName))
		{
			return;
		}
		// The flags are reset so a reused row does not keep the previous kind. An empty name
		// returns above and leaves the old flags untouched.
		mSheetName = sheetName;
		mIsDungeon = false;
		mIsActivity = false;
		mIsDgShare = false;
		// The first sheet type that matches wins. The Flush methods look the sheet up again by
		// name.
		DungeonSheet dSheet = SheetManager.Instance.GetSheetByName(sheetName) as DungeonSheet;
		if (dSheet != null)
		{
			mIsDungeon = FlushDungeonSheet(sheetName);
			return;
		}
		ActivitySheet aSheet = SheetManager.Instance.GetSheetByName(sheetName) as ActivitySheet;
		if (aSheet != null)
		{
			mIsActivity = FlushActivitySheet(sheetName);
			return;
		}
		DgShareTimeSheet tSheet = SheetManager.Instance.GetSheetByName(sheetName) as DgShareTimeSheet;
		if (tSheet != null)
		{
			mIsDgShare = FlushDgShareTimeSheet(sheetName);
		}
	}

	/// <summary>
	/// 显示副本内容
	/// </summary>
	/// <param name="sheetName"></param>
	private bool FlushDungeonSheet(string sheetName)
	{
		DungeonSheet dSheet = SheetManager.Instance.GetSheetByName(sheetName) as DungeonSheet;
		if (null == dSheet)
		{
			return false;
		}
		if (mDungonName != null)
		{
			mDungonName.text = dSheet.Name;
		}
		if (mDungeonLevel != null)
		{
			mDungeonLevel.text = dSheet.LevelValue.ToString();
		}
		bool isLevel = JudgeLevel(dSheet);
		ShowExploreBtn(isLevel);
		if (!isLevel && mNotLevelLab != null)
		{
			// The "Level_Open" format string receives the required level as its only argument.
			mNotLevelLab.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Level_Open"), dSheet.LevelValue);
		}
		return true;
	}

	/// <summary>
	/// 显示活动内容
	/// </summary>
	private bool FlushActivitySheet(string sheetName)
	{
		ActivitySheet activitySheet = SheetManager.Instance.GetSheetByName(sheetName) as ActivitySheet;
		if (null == activitySheet)
		{
			return false;
		}
		if (mDungonName != null)
		{
			mDungonName.text = activitySheet.GetActivityName();
		}
		
		if (mDungeonLevel != null)
		{
			mDungeonLevel.text = activitySheet.GetOpenLevel().ToString();
		}
		bool isLevel = JudgeLevel(activitySheet);
		ShowExploreBtn(isLevel);
		if (!isLevel && mNotLevelLab != null)
		{
			mNotLevelLab.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Level_Open"), activitySheet.GetOpenLevel());
		}
		return true;
	}

	/// <summary>
	/// 显示时空限制副本内容
	/// </summary>
	/// <param name="sheetName"></param>
	private bool FlushDgShareTimeSheet(string sheetName)
	{
		DgShareTimeSheet dSheet = SheetManager.Instance.GetSheetByName(sheetName) as DgShareTimeSheet;
		// At least one dungeon entry is required, because the level shown and checked comes from
		// the first dungeon in the list.
		if (dSheet == null || null == dSheet.DungeonList || dSheet.DungeonList.Length == 0)
		{
			return false;
		}		
		if (mDungonName != null)
		{
			mDungonName.text = dSheet.ListName;
		}
		DungeonSheet levelDSheet = SheetManager.Instance.GetSheetByName(dSheet.DungeonList[0].DungeonName) as DungeonSheet;
		if (levelDSheet == null)
		{
			return false;
		}
		if (mDungeonLevel != null)
		{
			mDungeonLevel.text = levelDSheet.LevelValue.ToString();
		}

		bool isLevel = JudgeLevel(levelDSheet);
		ShowExploreBtn(isLevel);
		if (!isLevel && mNotLevelLab != null)
		{
			mNotLevelLab.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Level_Open"), levelDSheet.LevelValue);
		}
		return true;
	}

	/// <summary>
	/// 判断是否缺少活动所需的帮派
	/// <returns>需要帮派但未加入时返回true</returns>
	/// </summary>
	private bool JudgeGroup()
	{
		// Returns true only for a UnionBoss activity when the player has no group. A missing sheet
		// logs an error and returns false.
		ActivitySheet activitySheet = SheetManager.Instance.GetSheetByName(mSheetName) as ActivitySheet;
		if (null == activitySheet)
		{
			DebugLog.LogError("get ActivitySheet faild!");
			return false;
		}
		EActivityType activityType = activitySheet.GetActivityType();

		if (activityType == EActivityType.UnionBoss)
		{
			// 联盟boss活动，需要有帮派
			if (!GroupManager.Instance.hasGroup())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// 判断副本等级是否满足
	/// </summary>
	/// <param name="sheet"></param>
	/// <returns>等级满足返回true</returns>
	private bool JudgeLevel(DungeonSheet sheet)
	{
		if (null == sheet)
		{
			return false;
		}
		UserEntity user = EntityManager.Instance.GetUserEntity();
		if (null == user)
		{
			return false;
		}
		byte plyLevel = user.GetLevelValue();
		int sheetLevel = sheet.LevelValue;
		// Example: player level 25 against a sheet level of 30 returns false, and 30 against 30
		// returns true.
		if (plyLevel < sheetLevel)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 判断活动等级是否满足
	/// </summary>
	/// <param name="sheet"></param>
	/// <returns>满足返回true</returns>
	private bool JudgeLevel(ActivitySheet sheet)
	{
		if (null == sheet)
		{
			return false;
		}
		UserEntity user = EntityManager.Instance.GetUserEntity();
		if (null == user)
		{
			return false;
		}
		byte plyLevel = user.GetLevelValue();
		int sheetLevel = sheet.GetOpenLevel();
		if (plyLevel < sheetLevel)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// 点击探索键事件
	/// </summary>
	private void OnClickExploreBtn()
	{
		// The checks are independent, but DataInit leaves at most one flag set, so one event at
		// most is raised.
		if (mIsDungeon)
		{
			Go2DungeonEvent();
		}
		if (mIsActivity)
		{
			Go2ActivityEvent();
		}
		if (mIsDgShare)
		{
			Go2DgShareEvent();
		}
	}

	private void Go2DungeonEvent()
	{
		// The event comes from AddEvent and is then filled in. The sheet name is its only
		// parameter.
		ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEENTERDUNGDON);
		if (null != eve)
		{
			eve.SetID(GameEventID.GEENTERDUNGDON);
			eve.AddParameter(mSheetName);
		}
	}

	private void Go2ActivityEvent()
	{
		ActivitySheet sheet = null;
		sheet = SheetManager.Instance.GetSheetByName(mSheetName) as ActivitySheet;
		if (null == sheet)
		{
			DebugLog.LogError("get ActivitySheet faild!");
			return;
		}
		if (JudgeGroup())
		{
			string msg = GalsaTix.StringManagerParser.instance().GetStaticStringVal("not_group");
			Singleton<MessageCodeMgr>.GetInstance().ShowMsgText(msg);
			return;
		}
		string openUIArg = sheet.GetOpenUIArgs();
		if (string.IsNullOrEmpty(openUIArg))
		{
			DebugLog.LogError("please check activitysheet OpenUIArgs config item!");
			return;
		}
		// OpenUIArgs is expected as "<eventId>:<arg>,<arg>,..."; for example "12:a,b" raises event
		// 12 with the string parameters "a" and "b". Text without a colon is silently ignored.
		string[] args = openUIArg.Split(new char[] { ':' });
		if (args == null || args.Length < 2)
		{
			return;
		}
		// This starting value never survives, because TryParse assigns id on both success and
		// failure.
		int id = 268435455;
		if (!int.TryParse(args[0], out id))
		{
			DebugLog.LogError("event id convert int32 exception! ");
			return;
		}
		ClientEvent eve = ClientEventManager.Instance.AddEvent((GameEventID)id);
		if (null == eve)
		{
			return;
		}
		string[] PlyArgs = args[1].Split(new char[] { ',' });
		if (PlyArgs == null || PlyArgs.Length <= 0)
		{
			return;
		}
		for (int i = PlyArgs.Length, j = 0; j < i; j++)
		{
			// Parameters are added as raw strings with no conversion.
			eve.AddParameter(PlyArgs[j]);
		}
	}

	private void Go2DgShareEvent()
	{
		// Opens muti_dungeon_panel by raising GEUIOPEN with the panel name followed by the sheet
		// name.
		ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEUIOPEN);
		if (null != eve)
		{
			eve.SetID(GameEventID.GEUIOPEN);
			eve.AddParameter("muti_dungeon_panel");
			eve.AddParameter(mSheetName);
		}
	}

	/// <summary>
	/// 显示探索键
	/// </summary>
	/// <param name="show">是否显示</param>
	/// <returns></returns>
	private bool ShowExploreBtn(bool show)
	{
		// All three widgets are required; if any is missing, nothing is toggled. When show is
		// true, the requirement label is hidden and the button and level label appear; when false,
		// the reverse happens.
		if (mNotLevelLab == null || mExploreBtn == null || mDungeonLevel == null)
		{
			return false;
		}
		mNotLevelLab.gameObject.SetActive(!show);
		mExploreBtn.gameObject.SetActive(show);
		mDungeonLevel.gameObject.SetActive(show);
		return true;
	}

	public override void Release()
	{
		base.Release();
		mSheetName = null;
		mDungeonLevel = null;
		mDungonName = null;
		mExploreBtn = null;
	}
}
