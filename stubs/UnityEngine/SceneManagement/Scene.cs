// Stand-in for UnityEngine.SceneManagement (Unity engine): a scene handle (its name).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }
}
