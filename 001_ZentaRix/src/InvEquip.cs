public class InvEquip : InvBase { }
