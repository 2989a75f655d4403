/// <summary>
/// The group warehouse; it holds as many slots as the server has sent.
/// </summary>
public class InvGroupWarehouse : InvBase
{
    public InvGroupWarehouse() : base(INVENTORY.TInventory.enGroupWarehouse, 0)
    {
    }
}
