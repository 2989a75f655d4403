/*
 * Static helpers for rich text: resolving a segment's font, measuring string width, parsing and
 * raising game events, and reshaping a simple sprite quad into a circle. RichEventClickHandler and
 * GetFont must be assigned by outside code; SendGameEvent returns false while no handler is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ExUIRichCommon
{
	public const int        InvalidGameEventID = -1;
	/// <summary>
	/// Game events scene objects send by id; the number is the Common.GameEventID the click handler
	/// raises. PlayWaterFlag announces a door effect by name, so DoorManager can apply its stored state.
	/// </summary>
	public enum GlobalEvent
	{
		PlayWaterFlag = Common.GameEventID.GEGetDefaultDoorState,
	}
	public delegate UIFont	DelegateGetFont(string name);
	public delegate void    OnEventClick(int eventID, List<string> param); 
	public static OnEventClick RichEventClickHandler;
	public static DelegateGetFont GetFont         = null;
	
	/// <summary>
	/// A style frame wins over the plain font; if the style yields no frame for the index, the
	/// plain font is used.
	/// </summary>
	public static UIFont GetFontInfo(ExUIRichStyle richStyle, ExUIRichFont fontInfo, int nFrameIndex)
	{
		if (richStyle != null)
		{
			ExUIRichFontStyle fontFrame = richStyle.GetFontStyle(nFrameIndex);
			if (fontFrame != null)
			{
				return fontFrame.GetFont();
			}			
		}
		
		if (fontInfo != null)
		{
			return fontInfo.mFont;
		}
		
		return null;
	}
	
	/// <summary>
	/// Returns the width of the first nTextLen characters, with nTextLen capped at the text length;
	/// negative counts give 0. For dynamic fonts the whole text is requested into the texture. If
	/// no rebuild callback is set, MarkAsChanged is installed only around the request and then
	/// removed.
	/// </summary>
	public static int GetStringWidth(string text, int nTextLen, UIFont font)
	{
		int nWidth = 0;
		int endKerning = 0;
		
		if(font == null || text == null || text.Length < 1)
		{
			return 0;
		}
		
		if(nTextLen > text.Length)
		{
			nTextLen = text.Length;
		}
		
		if(font.isDynamic && font.dynamicFont != null)
		{
			if(font.dynamicFont.textureRebuildCallback != null)
			{
				font.dynamicFont.RequestCharactersInTexture(text, font.defaultSize, font.dynamicFontStyle);
			}
			else
			{
				font.dynamicFont.textureRebuildCallback = new Font.FontTextureRebuildCallback(font.MarkAsChanged);
				font.dynamicFont.RequestCharactersInTexture(text, font.defaultSize, font.dynamicFontStyle);
				font.dynamicFont.textureRebuildCallback = null;
			}
		}
		
		for(int i = 0; i < nTextLen; ++i)
		{
			char c = text[i];
			
			if (font.isDynamic)
			{
				CharacterInfo ch;
				if (font.dynamicFont.GetCharacterInfo(c, out ch, font.defaultSize, font.dynamicFontStyle))
				{
					// A tab counts as two default sizes; the two-character escape backslash-t does
					// too and skips the 't'.
					if(c == '\t')
					{
						nWidth += font.defaultSize * 2;
					}
					else if(c == '\\' && nTextLen > i + 1 && text[i + 1] == 't')
					{
						++i;
						nWidth += font.defaultSize * 2;
					}
					else
					{
						nWidth += Mathf.RoundToInt(ch.width);
					}
				}
			}
			else
			{
				BMGlyph bmg = null;	
				bmg = font.bmFont.GetGlyph(c);
			
				// Skipping here also skips the endKerning update, so the next glyph kerns against
				// the last found one.
				if(bmg == null)
				{
					continue;
				}
			
				// A tab adds two default sizes plus its own glyph advance, with kerning
				// suppressed.
				if(c == '\t')
				{
					nWidth += 2 * font.defaultSize;
					endKerning = 0;
				}
			
				int advance = ( endKerning == 0 ) ? bmg.advance : bmg.advance + bmg.GetKerning(endKerning);
				nWidth += advance;
			}
			
			endKerning = c;
		}		
		
		return nWidth;
	}
	
	/// <summary>
	/// "1,2,,3" gives ["1","2","","3"]; null or empty input gives null rather than an empty list.
	/// </summary>
	public static List<string> GetGameEventParamList(string paramConf)
	{
		if (string.IsNullOrEmpty(paramConf))
		{
			return null;
		}

		string[] paramStringList = paramConf.Split(new Char[] { ',' });
		if (null == paramStringList)
		{
			return null;
		}

		List<string> paramList = new List<string>();
		paramList.AddRange(paramStringList);
		
		return paramList;
	}
	
	public static bool SendGameEvent(int eventId, List<string> param)
	{
		if (null == RichEventClickHandler)
		{
			return false;
		}
		RichEventClickHandler(eventId, param);
		return true;
	}

	/// <summary>
	/// "5,a,b" sends id 5 with ["a","b"], while "5" sends id 5 with a null list. ",x" has its comma
	/// at index 0, so the whole string is parsed as the id, fails, and logs a warning.
	/// </summary>
	public static bool SendGameEvent(string strEventConf)
	{
		if (null == strEventConf || 0 == strEventConf.Length)
		{
			return false;
		}

		string strEventID = string.Empty;
		string strEventParam = string.Empty;

		int commaIndex = strEventConf.IndexOf(',');
		if (0 < commaIndex && commaIndex < strEventConf.Length)
		{
			strEventID = strEventConf.Substring(0, commaIndex);
			strEventParam = strEventConf.Substring(commaIndex + 1);
		}
		else
		{
			strEventID = strEventConf;
		}

		int eventId = InvalidGameEventID;
		List<string> param = GetGameEventParamList(strEventParam);
		try
		{
			eventId = Convert.ToInt32(strEventID);
		}
		catch (Exception exception)
		{
			eventId = InvalidGameEventID;
			Debug.LogWarning(string.Format("Error Event Config:{0}, Error Info:{1}", strEventConf, exception.Message));
			return false;
		}

		return SendGameEvent(eventId, param);
	}
	
	/// <summary>
	/// Treats verts[0] and verts[2] as opposite corners, then clears the whole lists, discarding
	/// any other geometry in them. UVs get the same mapping so the texture follows the circle.
	/// </summary>
	public static void ChangeSimpleSpriteToCircle(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		if (widget == null) return;
		
		UISprite sprite = widget as UISprite;
		if(sprite == null || sprite.type != UIBasicSprite.Type.Simple)
		{
			return;
		}
		// A 10° step; the loops go in pairs, giving 18 slices of 20°, each a quad of center plus
		// three rim points, for 72 vertices.
		int seqment = 36;
		
		float temp_x1 = verts[0].x;
		float temp_y1 = verts[0].y;
		float temp_x2 = verts[2].x;
		float temp_y2 = verts[2].y;
		
		float sx = (temp_x2 - temp_x1) / 2;
		float sy = (temp_y2 - temp_y1) / 2;
		
		float centrex = temp_x1 + sx;
		float centrey = temp_y1 + sy;
		
		float step = Mathf.PI *2 / seqment;
		
		float angle = 0;
		
		verts.Clear();
		
		for(int i=0;i<seqment;i+=2)
		{
			verts.Add(new Vector3(centrex,centrey));
			
			angle = i*step;
			verts.Add(new Vector3(centrex + (Mathf.Cos(angle)*sx), centrey - (Mathf.Sin(angle)*sy)));
			
			angle = (i+1)*step;
			verts.Add(new Vector3(centrex + (Mathf.Cos(angle)*sx), centrey - (Mathf.Sin(angle)*sy)));
			
			angle = (i+2)*step;
			verts.Add(new Vector3(centrex + (Mathf.Cos(angle)*sx), centrey - (Mathf.Sin(angle)*sy)));		
		}
		
		//uv
		temp_x1 = uvs[0].x;
		temp_y1 = uvs[0].y;
		temp_x2 = uvs[2].x;
		temp_y2 = uvs[2].y;
		
		sx = (temp_x2 - temp_x1) / 2;
		sy = (temp_y2 - temp_y1) / 2;
		
		centrex = temp_x1 + sx;
		centrey = temp_y1 + sy;
		
		step = Mathf.PI *2 / seqment;
		
		angle = 0;
		
		uvs.Clear();
		
		for(int i=0;i<seqment;i+=2)
		{
			uvs.Add(new Vector2(centrex,centrey));
			
			angle = i*step;
			uvs.Add(new Vector2(centrex + (Mathf.Cos(angle)*sx), centrey - (Mathf.Sin(angle)*sy)));
			
			angle = (i+1)*step;
			uvs.Add(new Vector2(centrex + (Mathf.Cos(angle)*sx), centrey - (Mathf.Sin(angle)*sy)));
			
			angle = (i+2)*step;
			uvs.Add(new Vector2(centrex + (Mathf.Cos(angle)*sx), centrey - (Mathf.Sin(angle)*sy)));		
		}
		
		Color32 c = cols[0];
		cols.Clear();
		
		// 36 * 2 = 72 colours, one for each of the 72 vertices; every colour is copied from
		// the first original vertex.
		seqment *= 2;
		for(int i=0;i<seqment;++i)
		{
			cols.Add(c);
		}
	}
}
