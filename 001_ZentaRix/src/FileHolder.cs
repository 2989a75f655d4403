public class FileHolder { }
