public class MonoBehaviourPool { }
