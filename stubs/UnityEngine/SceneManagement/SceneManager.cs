// Stand-in for UnityEngine.SceneManagement (Unity engine): scenes are builders the host registered (Host.RegisterScene).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>Progress moves to 0.9 over frames and waits there while allowSceneActivation is false;
        /// then the scene is activated on the next frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => new SceneLoadOperation(sceneName);

        /// <summary>Loads at once (host convenience; Unity completes it next frame).</summary>
        public static void LoadScene(string sceneName) => Host.ActivateScene(sceneName);

        sealed class SceneLoadOperation : AsyncOperation
        {
            readonly string scene;

            public SceneLoadOperation(string scene)
            {
                this.scene = scene;
                Host.operations.Add(this);
            }

            internal override void Advance()
            {
                if (progress < 0.9f)
                {
                    progress = System.Math.Min(0.9f, progress + 0.3f);
                    return;
                }
                if (!allowSceneActivation) return;
                Host.operations.Remove(this);
                progress = 1f;
                Host.ActivateScene(scene);
            }
        }
    }
}
