// Stand-in for UnityEngine (Unity engine): StaticBatchingUtility; nothing is merged, each call is recorded.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class StaticBatchingUtility
    {
        public class Batch
        {
            public GameObject[] objects;
            public GameObject root;
        }

        // stand-in only: every Combine call, in order
        public static readonly List<Batch> combined = new List<Batch>();

        static StaticBatchingUtility()
        {
            Host.onReset += () => combined.Clear();
        }

        public static void Combine(GameObject[] gos, GameObject staticBatchRoot)
        {
            combined.Add(new Batch { objects = gos, root = staticBatchRoot });
        }
    }
}
