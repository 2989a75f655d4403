public class HeadIconBase { }
