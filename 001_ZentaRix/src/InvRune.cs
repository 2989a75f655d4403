public class InvRune : InvBase { }
