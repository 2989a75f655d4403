using System;
using T3GameClient;

/// <summary>
/// One of the player's own consignments: the good (as in ConsignGoods), its sale status and the
/// time (seconds since 1970) its listing expires.
/// </summary>
class MyConsign
{
    public UInt64 _ConsignId;
    public int _Price;
    public UInt32 _Quantity;
    public UInt32 _SheetId;
    public int _Status;
    public UInt32 _Expiration;

    /// <summary>
    /// Reads the consignment in the order id, price, quantity, sheet, status, expiration.
    /// </summary>
    public void Serial(ref ZenraLix.BitMemStream impulse)
    {
        impulse.Serial(ref _ConsignId);
        impulse.Serial(ref _Price);
        impulse.Serial(ref _Quantity);
        impulse.Serial(ref _SheetId);
        impulse.Serial(ref _Status);
        impulse.Serial(ref _Expiration);
    }

    public bool Expired()
    {
        return Singleton<CountDownManager>.GetInstance().GetTimeNow() >= _Expiration;
    }

    /// <summary>
    /// The time left until the listing expires, as text.
    /// </summary>
    public string GetRemainingTimeStr()
    {
        uint now = Singleton<CountDownManager>.GetInstance().GetTimeNow();
        float remaining = _Expiration > now ? (float)(_Expiration - now) : 0f;
        return Singleton<CountDownManager>.GetInstance().GetTimeStr(remaining);
    }
}
