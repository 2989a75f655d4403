/// <summary>
/// Operations on the player's portrait.
/// </summary>
public enum TPortraitOperate
{
    enUploadFromPhoto,
    enUploadFromCamera,
    enDeletePortrait,
}
