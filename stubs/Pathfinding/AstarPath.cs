// Stand-in for the A* Pathfinding Project: AstarPath, the scene's path-finding manager (global
// namespace like the real one). Plain: settings are stored; Scan walks the graph list raising the
// scan events; graph updates are recorded in graphUpdates and applied on the next Update (or
// FlushGraphUpdates), raising OnGraphsUpdated; work items run once, the same way; paths are
// straight lines, computed at once (pausing holds nothing back); GetNearest returns the point it
// is given.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pathfinding;
using UnityEngine;

public class AstarPath : VersionedMonoBehaviour, IWorkItemContext
{
    public enum AstarDistribution { StandIn }

    public static readonly Version Version = new Version(0, 0, 0);
    public static readonly AstarDistribution Distribution = AstarDistribution.StandIn;
    public static readonly string Branch = "stand-in";
    public static AstarPath active;

    public static Action OnAwakeSettings;
    public static OnGraphDelegate OnGraphPreScan, OnGraphPostScan;
    public static OnPathDelegate OnPathPreSearch, OnPathPostSearch;
    public static OnScanDelegate OnPreScan, OnPostScan, OnLatePostScan, OnGraphsUpdated;
    public static Action On65KOverflow;

    public AstarData data = new AstarData();
    public bool showNavGraphs, showUnwalkableNodes, manualDebugFloorRoof, showSearchTree;
    public GraphDebugMode debugMode;
    public float debugFloor, debugRoof, unwalkableNodeDebugSize;
    public PathLog logPathResults;
    public float maxNearestNodeDistance;
    public bool scanOnStartup = true, fullGetNearestSearch, prioritizeGraphs;
    public float prioritizeGraphsLimit;
    public AstarColor colorSettings;
    public Heuristic heuristic;
    public float heuristicScale;
    public ThreadCount threadCount;
    public float maxFrameTime;
    public bool batchGraphUpdates;
    public float graphUpdateBatchingInterval;
    public PathHandler debugPathData;
    public ushort debugPathID;
    public NavmeshUpdates navmeshUpdates;
    public EuclideanEmbedding euclideanEmbedding;
    public bool showGraphs;

    /// <summary>Every graph update asked for, in order (stand-in record).</summary>
    public readonly List<GraphUpdateObject> graphUpdates = new List<GraphUpdateObject>();

    readonly List<GraphUpdateObject> queuedUpdates = new List<GraphUpdateObject>();
    readonly Queue<Action> workItems = new Queue<Action>();

    public NavGraph[] graphs => data.graphs;
    public float maxNearestNodeDistanceSqr => maxNearestNodeDistance * maxNearestNodeDistance;
    public float lastScanTime { get; private set; }
    public bool isScanning { get; private set; }
    public int NumParallelThreads => Math.Max(1, CalculateThreadCount(threadCount));
    public bool IsUsingMultithreading => CalculateThreadCount(threadCount) > 0;
    public bool IsAnyGraphUpdateQueued => queuedUpdates.Count > 0;
    // Updates are applied in one step, never left half done.
    public bool IsAnyGraphUpdateInProgress => false;
    public bool IsAnyWorkItemInProgress { get; private set; }

    static AstarPath() { Host.onReset += ResetStatics; }

    protected virtual void Awake()
    {
        active = this;
        OnAwakeSettings?.Invoke();
        if (scanOnStartup) Scan();
    }

    protected virtual void OnDestroy()
    {
        if (active == this) ResetStatics();
    }

    static void ResetStatics()
    {
        active = null;
        OnAwakeSettings = On65KOverflow = null;
        OnGraphPreScan = OnGraphPostScan = null;
        OnPathPreSearch = OnPathPostSearch = null;
        OnPreScan = OnPostScan = OnLatePostScan = OnGraphsUpdated = null;
    }

    void Update() => FlushGraphUpdates();

    public void ConfigureReferencesInternal() => active = this;

    public static void FindAstarPath()
    {
        if (active != null) return;
        foreach (GameObject go in GameObject.all)
        {
            AstarPath a = go.GetComponent<AstarPath>();
            if (a != null) { active = a; return; }
        }
    }

    public string[] GetTagNames()
    {
        string[] names = new string[32];
        for (int i = 0; i < names.Length; i++) names[i] = "Tag " + i;
        return names;
    }

    public static string[] FindTagNames()
    {
        FindAstarPath();
        return active != null ? active.GetTagNames() : new string[0];
    }

    public static int CalculateThreadCount(ThreadCount count) => (int)count;

    // ---- graph updates (a delay is not kept: every update waits for the next frame) ----
    public void UpdateGraphs(Bounds bounds) => UpdateGraphs(new GraphUpdateObject(bounds));
    public void UpdateGraphs(Bounds bounds, float delay) => UpdateGraphs(new GraphUpdateObject(bounds));
    public void UpdateGraphs(GraphUpdateObject ob, float delay) => UpdateGraphs(ob);

    public void UpdateGraphs(GraphUpdateObject ob)
    {
        graphUpdates.Add(ob);
        queuedUpdates.Add(ob);
    }

    // Nothing is batched, so there is nothing to hurry.
    public void QueueGraphUpdates() { }

    public void FlushGraphUpdates()
    {
        if (queuedUpdates.Count > 0)
        {
            // Queued updates are dropped without changing any graph, and only OnGraphsUpdated is
            // raised; the real component recalculates the nodes inside each update's bounds.
            queuedUpdates.Clear();
            OnGraphsUpdated?.Invoke(this);
        }
        FlushWorkItems();
    }

    // ---- work items ----
    public void AddWorkItem(Action callback) => workItems.Enqueue(callback);
    public void AddWorkItem(Action<IWorkItemContext> callback) => AddWorkItem(() => callback(this));
    /// <summary>
    /// Only init runs, and only once; the real AstarWorkItem also has update callbacks that are
    /// called repeatedly until one returns true.
    /// </summary>
    public void AddWorkItem(AstarWorkItem item) => AddWorkItem(item.init);

    public void FlushWorkItems()
    {
        if (IsAnyWorkItemInProgress) return;
        IsAnyWorkItemInProgress = true;
        try
        {
            while (workItems.Count > 0) workItems.Dequeue()?.Invoke();
        }
        finally { IsAnyWorkItemInProgress = false; }
    }

    // ---- scanning ----
    public void Scan(NavGraph graphToScan) => Scan(new[] { graphToScan });

    public void Scan(NavGraph[] graphsToScan = null)
    {
        foreach (Progress p in ScanAsync(graphsToScan)) { }
    }

    public IEnumerable<Progress> ScanAsync(NavGraph graphToScan) => ScanAsync(new[] { graphToScan });

    public IEnumerable<Progress> ScanAsync(NavGraph[] graphsToScan = null)
    {
        NavGraph[] list = graphsToScan ?? data.graphs;
        Stopwatch sw = Stopwatch.StartNew();
        isScanning = true;
        OnPreScan?.Invoke(this);
        for (int i = 0; i < list.Length; i++)
        {
            OnGraphPreScan?.Invoke(list[i]);
            OnGraphPostScan?.Invoke(list[i]);
            yield return new Progress((i + 1f) / (list.Length + 1f));
        }
        isScanning = false;
        lastScanTime = (float)sw.Elapsed.TotalSeconds;
        OnPostScan?.Invoke(this);
        OnLatePostScan?.Invoke(this);
        OnGraphsUpdated?.Invoke(this);
        yield return new Progress(1f);
    }

    // ---- paths ----
    public PathProcessor.GraphUpdateLock PausePathfinding() => new PathProcessor.GraphUpdateLock();

    /// <summary>
    /// The path is filled at once with a two-point line, and pushToFront is ignored; the real
    /// StartPath queues the path for path-finding and returns before it is calculated.
    /// </summary>
    public static void StartPath(Path path, bool pushToFront = false) => BlockUntilCalculated(path);

    public static void BlockUntilCalculated(Path path)
    {
        path.vectorPath = new List<Vector3> { path.startPoint, path.endPoint };
    }

    /// <summary>
    /// The real GetNearest searches the graphs for the closest node; here no node is looked up and
    /// the constraint and hint are ignored.
    /// </summary>
    public NNInfo GetNearest(Vector3 position) => new NNInfo(position);
    public NNInfo GetNearest(Vector3 position, NNConstraint constraint) => new NNInfo(position);
    public NNInfo GetNearest(Vector3 position, NNConstraint constraint, GraphNode hint) => new NNInfo(position);
    public GraphNode GetNearest(Ray ray) => null;
}
