public class InvRuneEquip : InvBase { }
