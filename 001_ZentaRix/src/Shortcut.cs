/// <summary>
/// One item slot of the shortcut bar as a ShorttcutButton shows it: the icon, the kind of sheet
/// it holds, the database node of that sheet's id and the item cooldown. The button binds its
/// handlers to the callbacks so the slot can tell it of changes.
/// </summary>
public class Shortcut
{
    public delegate void ShortcutChangedDelegate();
    public delegate void CostValidateDelegate(bool validate);
    public delegate void UseItemDelegate();
    public delegate void CDTimeChangedDelegate(float leftTime);

    public string Atlas = string.Empty;
    public string Icon = string.Empty;
    public BellaZo.EntitySheet.ESheetType ShortcutType;
    /// <summary>
    /// Database node holding the sheet id of the slot's content.
    /// </summary>
    public long mSheetID;
    /// <summary>
    /// Seconds left on the item's cooldown; 0 when it can be used.
    /// </summary>
    public float ItemCDTime;

    public ShortcutChangedDelegate OnShortcutChanged;
    public CostValidateDelegate OnCostValidate;
    public UseItemDelegate OnUseItem;
    public CDTimeChangedDelegate OnCDTimeChanged;
}
