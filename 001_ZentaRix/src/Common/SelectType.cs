namespace Common
{
    /// <summary>
    /// Kind of thing a selection list offers.
    /// </summary>
    public enum SelectType
    {
        TSelectItem = 0,
        TSelectPet,
        TSelectPetSkill,
        TSelectMount,
        TSelectMW,
        TSelectMedicine,
    }
}
