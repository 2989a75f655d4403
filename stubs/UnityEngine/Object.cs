// Stand-in for the Unity engine's UnityEngine.Object: the base of engine objects, with a name.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }
}
