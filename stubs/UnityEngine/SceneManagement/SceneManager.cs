// Stand-in for UnityEngine.SceneManagement (Unity engine): scenes are builders the host registered (Host.RegisterScene).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>Progress moves to 0.9 over frames and waits there while allowSceneActivation is false;
        /// then the scene is activated on the next frame. Null (and an error) for an unknown scene.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (Host.SceneBuilder(sceneName) is null) return null;
            return new SceneLoadOperation(sceneName, mode == LoadSceneMode.Additive);
        }

        /// <summary>Loads at once (host convenience; Unity completes it next frame).</summary>
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Host.ActivateScene(sceneName, mode == LoadSceneMode.Additive);

        sealed class SceneLoadOperation : AsyncOperation
        {
            readonly string scene;
            readonly bool additive;

            public SceneLoadOperation(string scene, bool additive)
            {
                this.scene = scene;
                this.additive = additive;
            }

            internal override void Advance()
            {
                if (progress < 0.9f)
                {
                    progress = System.Math.Min(0.9f, progress + 0.3f);
                    return;
                }
                if (!allowSceneActivation) return;
                Host.ActivateScene(scene, additive);
                Finish();
            }
        }
    }
}
