namespace BattleModule
{
    /// <summary>
    /// Who a medicine is for: the player or the player's pet.
    /// </summary>
    public enum EmMedicineType
    {
        None = 0,
        PlayerMedicine,
        PetMedicine,
    }
}
