public class InvBag : InvBase { }
