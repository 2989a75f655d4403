using System;

/// <summary>
/// One good of the consignment market page: its consignment id, price, quantity and item sheet.
/// </summary>
class ConsignGoods
{
    public UInt64 _ConsignId;
    public int _Price;
    public UInt32 _Quantity;
    public UInt32 _SheetId;

    /// <summary>
    /// Reads the good from the market list message, in the order id, price, quantity, sheet.
    /// </summary>
    public void Serial(ref ZenraLix.BitMemStream impulse)
    {
        impulse.Serial(ref _ConsignId);
        impulse.Serial(ref _Price);
        impulse.Serial(ref _Quantity);
        impulse.Serial(ref _SheetId);
    }
}
