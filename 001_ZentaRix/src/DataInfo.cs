public class DataInfo { }
