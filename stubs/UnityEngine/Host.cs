// Stand-in for UnityEngine (Unity engine), stand-in only: the frame runner that plays the engine's
// part (frames, messages, coroutines, scene builders, reset) for the example and the tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Called once per frame after trigger messages (tween step).</summary>
        public static Action onTweens;
        /// <summary>Called by Reset so other stand-ins clear their static state.</summary>
        public static Action onReset;

        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static bool beforeEndOfFrame;
        static double fixedAccum;
        static readonly MainThreadContext context = new MainThreadContext();

        /// <summary>Like Unity's main-thread context: await continuations run on the frame loop.</summary>
        sealed class MainThreadContext : System.Threading.SynchronizationContext
        {
            readonly System.Collections.Concurrent.ConcurrentQueue<(System.Threading.SendOrPostCallback, object)> queue = new();
            public override void Post(System.Threading.SendOrPostCallback d, object state) => queue.Enqueue((d, state));
            public void Drain()
            {
                int n = queue.Count;
                while (n-- > 0 && queue.TryDequeue(out var work))
                {
                    try { work.Item1(work.Item2); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        internal static void QueueDestroy(Object obj, float delay) => destroys.Add((obj, Time.now + Math.Max(0f, delay)));

        /// <summary>
        /// Every frame here lasts exactly 1/60 s of game time, whereas Unity's Time.deltaTime
        /// follows the real time each frame took.
        /// </summary>
        const float FrameTime = 1f / 60f;

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.delta = FrameTime;
            Time.now += FrameTime;
            beforeEndOfFrame = true;
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                context.Drain();
                foreach (AsyncOperation op in operations.ToArray()) op.Advance();

                foreach (Behaviour b in behaviours.ToArray())
                    if (!b.started && Runs(b))
                    {
                        b.started = true;
                        b.Message("Start");
                    }
                Send("Update");
                StepCoroutines(false);

                // FixedUpdate steps run after Update and its coroutines here, whereas Unity runs
                // the fixed steps before Update in each frame.
                fixedAccum += Time.delta;
                while (fixedAccum >= Time.fixedDeltaTime)
                {
                    fixedAccum -= Time.fixedDeltaTime;
                    Send("FixedUpdate");
                }
                // Trigger messages are sent once per frame, after all fixed steps, whereas Unity
                // sends them as part of each physics step.
                try { Physics.StepTriggers(); }
                catch (Exception e) { Debug.LogException(e); }
                try { onTweens?.Invoke(); }
                catch (Exception e) { Debug.LogException(e); }
                Send("LateUpdate");
                Send("OnGUI");
                beforeEndOfFrame = false;
                StepCoroutines(true);
                // Queued Destroy calls are carried out here, after OnGUI and the end-of-frame
                // coroutines, whereas Unity carries them out after the Update loop and before
                // rendering.
                RunDestroys();
            }
            finally
            {
                beforeEndOfFrame = false;
            }
        }

        /// <summary>Runs frames for the given game time.</summary>
        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Runs frames until done() is true or maxSeconds have passed; returns done().</summary>
        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            double end = Time.now + maxSeconds;
            while (!done())
            {
                if (Time.now >= end) return false;
                Frame();
            }
            return true;
        }

        static bool Runs(Behaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        static void Send(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (b.started && Runs(b)) b.Message(message);
        }

        static void StepCoroutines(bool endPhase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!Object.Alive(c.owner)) c.done = true;
                if (!c.done && c.Ready(endPhase)) c.Step();
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void RunDestroys()
        {
            var due = destroys.FindAll(d => d.due <= Time.now + 1e-6);
            destroys.RemoveAll(d => d.due <= Time.now + 1e-6);
            foreach (var d in due)
                if (Object.Alive(d.obj)) d.obj.DestroyNow();
        }

        public static void SendApplicationPause(bool paused) => SendAll("OnApplicationPause", paused);
        public static void SendApplicationFocus(bool focus) => SendAll("OnApplicationFocus", focus);
        public static void SendApplicationQuit()
        {
            SendAll("OnApplicationQuit");
            PlayerPrefs.Save();
        }
        static void SendAll(string message, params object[] args)
        {
            foreach (Behaviour b in behaviours.ToArray())
                if (Runs(b)) b.Message(message, args);
        }

        /// <summary>Loads a registered scene at once: destroys what DontDestroyOnLoad does not keep, then runs its builder.</summary>
        internal static void ActivateScene(string name)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent is null && !kept.Contains(go)) go.DestroyNow();
            SceneManagement.SceneManager.active = name;
            try { scenes[name](); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Destroys every object now, clears scenes, coroutines, time, bundles and engine state, then calls onReset.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.transform.parent is null) go.DestroyNow();
            GameObject.all.Clear();
            behaviours.Clear();
            coroutines.Clear();
            operations.Clear();
            destroys.Clear();
            kept.Clear();
            scenes.Clear();
            SceneManagement.SceneManager.active = "";
            fixedAccum = 0;
            beforeEndOfFrame = false;
            Time.Reset();
            AssetBundle.UnloadAll();
            Resources.Clear();
            Application.Reset();
            Debug.unityLogger.logEnabled = true;
            PlayerPrefs.Reload();
            onReset?.Invoke();
        }
    }
}
