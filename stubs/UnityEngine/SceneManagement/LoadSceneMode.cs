// Stand-in for UnityEngine.SceneManagement (Unity engine): how a scene load treats the loaded scene.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }
}
