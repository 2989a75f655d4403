public class SortBagList { }
