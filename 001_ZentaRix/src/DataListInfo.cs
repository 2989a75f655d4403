public class DataListInfo { }
