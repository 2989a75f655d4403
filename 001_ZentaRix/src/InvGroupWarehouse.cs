public class InvGroupWarehouse : InvBase { }
