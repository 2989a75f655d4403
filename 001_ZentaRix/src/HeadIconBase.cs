using System.IO;
using UnityEngine;
using BellaZo;
using Common;

/// <summary>
/// A player's head picture: the default head of the role and sex on a sprite, or the player's own
/// portrait on a texture when the portrait file id says an image exists (odd version) and it is
/// in the image cache. Call SetIcon first to give it the two widgets.
/// </summary>
public class HeadIconBase
{
    private UIIconBaseEx mSpriteIcon = new UIIconBaseEx();
    private UISprite mSprite;
    private UITexture mTexture;

    private ESex mSex = ESex.Male;
    private ERole mRole = ERole.unknown;
    private string mFileId = string.Empty;
    private bool mShieldCustom = false;

    public void SetIcon(UISprite sprite, UITexture texture)
    {
        mSprite = sprite;
        mTexture = texture;
        mSpriteIcon.SetSprite(sprite);
    }

    public void SetIconData(ESex sex, ERole role, string fileId)
    {
        mSex = sex;
        mRole = role;
        mFileId = fileId == null ? string.Empty : fileId;
        Flush();
    }

    public void SetIconData(long sex, ERole role, string fileId)
    {
        SetIconData((ESex)sex, role, fileId);
    }

    public void SetIconData(long sex, long role, string fileId)
    {
        SetIconData((ESex)sex, (ERole)role, fileId);
    }

    /// <summary>
    /// Shows the given portrait for the current role and sex.
    /// </summary>
    public void SetTextrueIcon(string fileId)
    {
        mFileId = fileId == null ? string.Empty : fileId;
        Flush();
    }

    /// <summary>
    /// Shows a plain sprite instead of a head.
    /// </summary>
    public void SetSpriteIcon(string atlas, string sprite, DefaultIconType type)
    {
        ShowTexture(null);
        mSpriteIcon.SetIcon(atlas, sprite, type);
    }

    /// <summary>
    /// From now on only default heads are shown, never a player's own portrait.
    /// </summary>
    public void ShieldCustomIcon()
    {
        mShieldCustom = true;
        Flush();
    }

    /// <summary>
    /// An offline player's head is shown grey.
    /// </summary>
    public void SetOnLine(bool online)
    {
        mSpriteIcon.SetGrey(!online);
    }

    public void Clear()
    {
        mSpriteIcon.Clear();
        ShowTexture(null);
        mFileId = string.Empty;
    }

    private void Flush()
    {
        Texture2D portrait = mShieldCustom ? null : LoadPortrait(mFileId);
        if (portrait != null)
        {
            mSpriteIcon.Clear();
            ShowTexture(portrait);
            return;
        }
        ShowTexture(null);

        string atlas = string.Empty;
        string sprite = string.Empty;
        GetDefaultHead(ref atlas, ref sprite);
        mSpriteIcon.SetIcon(atlas, sprite, DefaultIconType.DIT_Head);
    }

    private void ShowTexture(Texture2D texture)
    {
        if (mTexture == null)
        {
            return;
        }
        mTexture.mainTexture = texture;
        mTexture.gameObject.SetActive(texture != null);
    }

    /// <summary>
    /// The sheet names the head as "atlas:sprite", the atlas optionally after a '#'.
    /// </summary>
    private void GetDefaultHead(ref string atlas, ref string sprite)
    {
        CharacterSheet sheet = ClientCommon.GetSheetByRole(mRole);
        if (sheet == null)
        {
            return;
        }
        string icon = mSex == ESex.Female ? sheet.mFemaleHeadIcon : sheet.mMaleHeadIcon;
        if (string.IsNullOrEmpty(icon))
        {
            return;
        }
        string[] parts = icon.Split(':');
        if (parts.Length < 2)
        {
            return;
        }
        int sharp = parts[0].IndexOf('#');
        atlas = sharp >= 0 ? parts[0].Substring(sharp + 1) : parts[0];
        sprite = parts[1];
    }

    private Texture2D LoadPortrait(string fileId)
    {
        if (mTexture == null || !NewCharInfoManager.GetInstance().checkImgExist(fileId))
        {
            return null;
        }
        string path = Application.persistentDataPath + "/ImageCache/" + fileId;
        if (!File.Exists(path))
        {
            return null;
        }
        Texture2D texture = new Texture2D(2, 2);
        if (!texture.LoadImage(File.ReadAllBytes(path)))
        {
            return null;
        }
        return texture;
    }
}
