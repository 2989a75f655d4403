/*
 * Builds lookup tables that map a role and sex to the atlas and sprite names for head icons and
 * bust portraits. The constructor sizes four jagged arrays as ERole.MAX rows by ESex.MAX columns.
 * It then copies the first SpriteSet of each known "face_" and "bust_" key from
 * UIResourceManager.instance.mSpriteMap into rows 1 to 4. GetIcon and GetBustIcon only read these
 * tables, and any slot never filled stays null.
 */
using System.Collections.Generic;
using T3GameClient;
using Common;

/*
 * 玩家头像图标的信息类
 */
public class PlayerHeadIconConf : Singleton<PlayerHeadIconConf>
{
    /// <summary>
    /// Indexed as [role][sex]. Column 0 is filled from keys ending in "_m" and column 1 from keys
    /// ending in "_f".
    /// </summary>
    string[][] HeadIconAtlas;
    string[][] HeadIconSprite;

	string[][] BustIconAtlas;
	string[][] BustIconSprite;

	public PlayerHeadIconConf() 
	{
		// Every row is allocated before the sprite map is read. An absent key or a null map
		// therefore leaves null entries rather than missing rows.
		HeadIconAtlas = new string[(int)ERole.MAX][];
		for (int i=0; i<(int)ERole.MAX;i++)
		{
			HeadIconAtlas[i] = new string[(int)ESex.MAX];
		}
		HeadIconSprite = new string[(int)ERole.MAX][];
		for (int i = 0; i < (int)ERole.MAX; i++)
		{
			HeadIconSprite[i] = new string[(int)ESex.MAX];
		}
		BustIconAtlas = new string[(int)ERole.MAX][];
		for (int i=0; i<(int)ERole.MAX;i++)
		{
			BustIconAtlas[i] = new string[(int)ESex.MAX];
		}
		BustIconSprite = new string[(int)ERole.MAX][];
		for (int i = 0; i < (int)ERole.MAX; i++)
		{
			BustIconSprite[i] = new string[(int)ESex.MAX];
		}
		// The tables are filled only here, so the sprite map must already be loaded when this
		// singleton is first created.
		Dictionary<string, List<UIResourceManager.SpriteSet>> headInfoConf = UIResourceManager.instance.mSpriteMap;
		if (null != headInfoConf)
		{
			// 无双
			if (headInfoConf.ContainsKey("face_ws_m") && headInfoConf["face_ws_m"].Count > 0) {
				// A key is used only when its list has at least one entry. Only element 0 is read,
				// and any later entries are ignored.
				HeadIconAtlas [1] [0] = headInfoConf ["face_ws_m"] [0].atlas;
				HeadIconSprite [1] [0] = headInfoConf ["face_ws_m"] [0].sprite;
			} 
			if (headInfoConf.ContainsKey("face_ws_f") && headInfoConf["face_ws_f"].Count > 0) {
				HeadIconAtlas [1] [1] = headInfoConf ["face_ws_f"] [0].atlas;
				HeadIconSprite [1] [1] = headInfoConf ["face_ws_f"] [0].sprite;
			}

			// 驯鹰
			if (headInfoConf.ContainsKey("face_xy_m") && headInfoConf["face_xy_m"].Count > 0) {
				HeadIconAtlas [2] [0] = headInfoConf ["face_xy_m"] [0].atlas;
				HeadIconSprite [2] [0] = headInfoConf ["face_xy_m"] [0].sprite;
			}
			if (headInfoConf.ContainsKey("face_xy_f") && headInfoConf["face_xy_f"].Count > 0) {
				HeadIconAtlas [2] [1] = headInfoConf ["face_xy_f"] [0].atlas;
				HeadIconSprite [2] [1] = headInfoConf ["face_xy_f"] [0].sprite;
			}

			// 舞刃
			if (headInfoConf.ContainsKey("face_wl_m") && headInfoConf["face_wl_m"].Count > 0) {
				HeadIconAtlas [3] [0] = headInfoConf ["face_wl_m"] [0].atlas;
				HeadIconSprite [3] [0] = headInfoConf ["face_wl_m"] [0].sprite;
			}
			if (headInfoConf.ContainsKey("face_wl_f") && headInfoConf["face_wl_f"].Count > 0) {
				HeadIconAtlas [3] [1] = headInfoConf ["face_wl_f"] [0].atlas;
				HeadIconSprite [3] [1] = headInfoConf ["face_wl_f"] [0].sprite;
			}

			// 绯羽
			if (headInfoConf.ContainsKey("face_fy_m") && headInfoConf["face_fy_m"].Count > 0) {
				HeadIconAtlas [4] [0] = headInfoConf ["face_fy_m"] [0].atlas;
				HeadIconSprite [4] [0] = headInfoConf ["face_fy_m"] [0].sprite;
			}
			if (headInfoConf.ContainsKey("face_fy_f") && headInfoConf["face_fy_f"].Count > 0) {
				HeadIconAtlas [4] [1] = headInfoConf ["face_fy_f"] [0].atlas;
				HeadIconSprite [4] [1] = headInfoConf ["face_fy_f"] [0].sprite;
			}

			// 半身像 - ws
			if (headInfoConf.ContainsKey("bust_ws_m") && headInfoConf["bust_ws_m"].Count > 0)
			{
				// Bust tables follow the same role and sex layout, filled from the "bust_" keys.
				BustIconAtlas [1] [0] = headInfoConf ["bust_ws_m"] [0].atlas;
				BustIconSprite [1] [0] = headInfoConf ["bust_ws_m"] [0].sprite;
			}
			if (headInfoConf.ContainsKey("bust_ws_f") && headInfoConf["bust_ws_f"].Count > 0)
			{
				BustIconAtlas [1] [1] = headInfoConf ["bust_ws_f"] [0].atlas;
				BustIconSprite [1] [1] = headInfoConf ["bust_ws_f"] [0].sprite;
			}

			// xy
			if (headInfoConf.ContainsKey("bust_xy_m") && headInfoConf["bust_xy_m"].Count > 0)
			{
				BustIconAtlas [2] [0] = headInfoConf ["bust_xy_m"] [0].atlas;
				BustIconSprite [2] [0] = headInfoConf ["bust_xy_m"] [0].sprite;
			}
			if (headInfoConf.ContainsKey("bust_xy_f") && headInfoConf["bust_xy_f"].Count > 0)
			{
				BustIconAtlas [2] [1] = headInfoConf ["bust_xy_f"] [0].atlas;
				BustIconSprite [2] [1] = headInfoConf ["bust_xy_f"] [0].sprite;
			}

			// wl
			if (headInfoConf.ContainsKey("bust_wl_m") && headInfoConf["bust_wl_m"].Count > 0)
			{
				BustIconAtlas [3] [0] = headInfoConf ["bust_wl_m"] [0].atlas;
				BustIconSprite [3] [0] = headInfoConf ["bust_wl_m"] [0].sprite;
			}
			if (headInfoConf.ContainsKey("bust_wl_f") && headInfoConf["bust_wl_f"].Count > 0)
			{
				BustIconAtlas [3] [1] = headInfoConf ["bust_wl_f"] [0].atlas;
				BustIconSprite [3] [1] = headInfoConf ["bust_wl_f"] [0].sprite;
			}

			// fy
			if (headInfoConf.ContainsKey("bust_fy_m") && headInfoConf["bust_fy_m"].Count > 0)
			{
				BustIconAtlas [4] [0] = headInfoConf ["bust_fy_m"] [0].atlas;
				BustIconSprite [4] [0] = headInfoConf ["bust_fy_m"] [0].sprite;
			}
			if (headInfoConf.ContainsKey("bust_fy_f") && headInfoConf["bust_fy_f"].Count > 0)
			{
				BustIconAtlas [4] [1] = headInfoConf ["bust_fy_f"] [0].atlas;
				BustIconSprite [4] [1] = headInfoConf ["bust_fy_f"] [0].sprite;
			}
		}



	}

	/// <summary>
	/// Returns true for any role and sex below their MAX values, even when the slot was never
	/// filled and holds null. It gives false with empty strings only when a value is out of range.
	/// Callers should therefore also check the returned atlas.
	/// </summary>
	public bool GetIcon(ERole role, ESex sex, out string atlas, out string sprite)
    {
        if ((int)role < (int)ERole.MAX && (int)sex < (int)ESex.MAX)
        {
            atlas = HeadIconAtlas[(int)role][(int)sex];
            sprite = HeadIconSprite[(int)role][(int)sex];
            return true;
        }
        atlas = string.Empty;
        sprite = string.Empty;
        return false;
    }

	/// <summary>
	/// Same range rule and null behavior as GetIcon, but it reads the bust tables.
	/// </summary>
	public bool GetBustIcon(ERole role, ESex sex, out string atlas, out string sprite)
	{
		if ((int)role < (int)ERole.MAX && (int)sex < (int)ESex.MAX)
		{
			atlas = BustIconAtlas[(int)role][(int)sex];
			sprite = BustIconSprite[(int)role][(int)sex];
			return true;
		}
		atlas = string.Empty;
		sprite = string.Empty;
		return false;
	}
}
