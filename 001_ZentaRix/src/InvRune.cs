/// <summary>
/// The rune bag. Its open slots come from the server's rune grid.
/// </summary>
public class InvRune : InvBase
{
    public InvRune() : base(INVENTORY.TInventory.enRune, 0)
    {
    }
}
