/*
 * Holds one loot entry as a sheet id and a quantity, which clear resets to zero.
 */
using UnityEngine;

public class SlootItem
{
    private uint sheetId;
    private int quantity;

    public SlootItem()
    {
        sheetId = 0;
        quantity = 0;
    }

    public SlootItem(uint sheetId, int quantity)
    {
        this.sheetId = sheetId;
        this.quantity = quantity;
    }

    public void clear()
    {
        sheetId = 0;
        quantity = 0;
    }

    public uint getSheetId() { return sheetId; }
    public int getQuantity() { return quantity; }
    public void setSheetId(uint newValue) { sheetId = newValue; }
    /// <summary>
    /// Adds the value to the current quantity rather than replacing it; GambleManager relies on
    /// this to merge entries.
    /// </summary>
    public void setQuantity(int newValue) { quantity += newValue; }
}
