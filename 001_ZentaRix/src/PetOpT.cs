/// <summary>
/// Operation of a pet list notice as PetManager names the Common.EPetOpType numbers: the list
/// itself, a new pet, a pet dropped, a pet changed.
/// </summary>
public enum PetOpT
{
    enPetListInit = Common.EPetOpType.e_OpInit,
    enPetListNew = Common.EPetOpType.e_OpAdd,
    enPetListDel = Common.EPetOpType.e_OpDelete,
    enPetListModify = Common.EPetOpType.e_OpModify,
}
