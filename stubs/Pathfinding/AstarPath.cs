// Stand-in for the A* Pathfinding Project: AstarPath, the scene's path-finding manager (global
// namespace like the real one). Plain: settings are stored; Scan walks the graph list raising the
// scan events; graph updates are recorded in graphUpdates and applied on the next Update (or
// FlushGraphUpdates), raising OnGraphsUpdated; work items run the same way; paths are straight lines;
// GetNearest returns the point it is given.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Pathfinding;
using UnityEngine;

public class AstarPath : VersionedMonoBehaviour, IWorkItemContext
{
    public enum AstarDistribution { WebsiteDownload, AssetStore, PackageManager }

    public static readonly Version Version = new Version(4, 2, 18);
    public static readonly AstarDistribution Distribution = AstarDistribution.AssetStore;
    public static readonly string Branch = "master";
    public static AstarPath active;

    public static Action OnAwakeSettings;
    public static OnGraphDelegate OnGraphPreScan, OnGraphPostScan;
    public static OnPathDelegate OnPathPreSearch, OnPathPostSearch;
    public static OnScanDelegate OnPreScan, OnPostScan, OnLatePostScan, OnGraphsUpdated;
    public static Action On65KOverflow;

    public AstarData data = new AstarData();
    public bool showNavGraphs = true, showUnwalkableNodes = true, manualDebugFloorRoof, showSearchTree;
    public GraphDebugMode debugMode;
    public float debugFloor, debugRoof = 20000f, unwalkableNodeDebugSize = 0.3f;
    public PathLog logPathResults = PathLog.Normal;
    public float maxNearestNodeDistance = 100f;
    public bool scanOnStartup = true, fullGetNearestSearch, prioritizeGraphs;
    public float prioritizeGraphsLimit = 1f;
    public AstarColor colorSettings = new AstarColor();
    public Heuristic heuristic = Heuristic.Euclidean;
    public float heuristicScale = 1f;
    public ThreadCount threadCount = ThreadCount.One;
    public float maxFrameTime = 1f;
    public bool batchGraphUpdates;
    public float graphUpdateBatchingInterval = 0.2f;
    public PathHandler debugPathData;
    public ushort debugPathID;
    public readonly NavmeshUpdates navmeshUpdates = new NavmeshUpdates();
    public EuclideanEmbedding euclideanEmbedding = new EuclideanEmbedding();
    public bool showGraphs;

    /// <summary>Every graph update asked for, in order (stand-in record).</summary>
    public readonly List<GraphUpdateObject> graphUpdates = new List<GraphUpdateObject>();

    readonly List<KeyValuePair<GraphUpdateObject, float>> queuedUpdates = new List<KeyValuePair<GraphUpdateObject, float>>();
    readonly Queue<AstarWorkItem> workItems = new Queue<AstarWorkItem>();
    readonly PathProcessor pathProcessor = new PathProcessor();
    string[] tagNames;
    bool forceUpdates, updatingGraphs, workingItems, headStarted;
    float lastGraphUpdate = float.NegativeInfinity;

    public NavGraph[] graphs => data.graphs;
    public float maxNearestNodeDistanceSqr => maxNearestNodeDistance * maxNearestNodeDistance;
    public float lastScanTime { get; private set; }
    public bool isScanning { get; private set; }
    public int NumParallelThreads => Math.Max(1, CalculateThreadCount(threadCount));
    public bool IsUsingMultithreading => CalculateThreadCount(threadCount) > 0;
    public bool IsAnyGraphUpdateQueued => queuedUpdates.Count > 0;
    public bool IsAnyGraphUpdateInProgress => updatingGraphs;
    public bool IsAnyWorkItemInProgress => workingItems;

    static AstarPath() { Host.onReset += ResetStatics; }

    protected virtual void Awake()
    {
        active = this;
        OnAwakeSettings?.Invoke();
        ConfigureReferencesInternal();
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

    void Update()
    {
        bool due = queuedUpdates.Exists(u => u.Value <= Time.time);
        if (due && (!batchGraphUpdates || forceUpdates || Time.time - lastGraphUpdate >= graphUpdateBatchingInterval))
            ApplyGraphUpdates();
        ProcessWorkItems(false);
    }

    public void ConfigureReferencesInternal()
    {
        active = this;
        if (data == null) data = new AstarData();
    }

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
        if (tagNames == null || tagNames.Length != 32)
        {
            tagNames = new string[32];
            for (int i = 0; i < 32; i++) tagNames[i] = i == 0 ? "Basic Ground" : "Tag " + i;
        }
        return tagNames;
    }

    public static string[] FindTagNames()
    {
        FindAstarPath();
        return active != null ? active.GetTagNames() : new[] { "There is no AstarPath component in the scene" };
    }

    public static int CalculateThreadCount(ThreadCount count)
    {
        if (count == ThreadCount.AutomaticLowLoad) return Math.Max(1, Math.Min(Environment.ProcessorCount / 2, 4));
        if (count == ThreadCount.AutomaticHighLoad) return Math.Max(1, Environment.ProcessorCount);
        return (int)count;
    }

    // ---- graph updates ----
    public void UpdateGraphs(Bounds bounds) => UpdateGraphs(new GraphUpdateObject(bounds), 0f);
    public void UpdateGraphs(Bounds bounds, float delay) => UpdateGraphs(new GraphUpdateObject(bounds), delay);
    public void UpdateGraphs(GraphUpdateObject ob) => UpdateGraphs(ob, 0f);

    public void UpdateGraphs(GraphUpdateObject ob, float delay)
    {
        if (ob == null) return;
        graphUpdates.Add(ob);
        queuedUpdates.Add(new KeyValuePair<GraphUpdateObject, float>(ob, Time.time + delay));
    }

    public void QueueGraphUpdates() => forceUpdates = true;

    public void FlushGraphUpdates()
    {
        ApplyGraphUpdates();
        FlushWorkItems();
    }

    void ApplyGraphUpdates()
    {
        forceUpdates = false;
        if (queuedUpdates.RemoveAll(u => u.Value <= Time.time) == 0) return;
        lastGraphUpdate = Time.time;
        updatingGraphs = true;
        try { OnGraphsUpdated?.Invoke(this); }
        finally { updatingGraphs = false; }
    }

    // ---- work items ----
    public void AddWorkItem(Action callback) => AddWorkItem(new AstarWorkItem(callback));
    public void AddWorkItem(Action<IWorkItemContext> callback) => AddWorkItem(new AstarWorkItem(callback));
    public void AddWorkItem(AstarWorkItem item) => workItems.Enqueue(item);
    public void FlushWorkItems() => ProcessWorkItems(true);

    void ProcessWorkItems(bool force)
    {
        if (workingItems) return;
        workingItems = true;
        try
        {
            while (workItems.Count > 0)
            {
                AstarWorkItem item = workItems.Peek();
                if (!headStarted)
                {
                    headStarted = true;
                    item.init?.Invoke();
                    item.initWithContext?.Invoke(this);
                }
                bool done = item.update != null ? item.update(force) : item.updateWithContext == null || item.updateWithContext(this, force);
                if (!done)
                {
                    if (force) throw new InvalidOperationException("A work item did not complete although it was forced to");
                    break;
                }
                workItems.Dequeue();
                headStarted = false;
            }
        }
        finally { workingItems = false; }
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
        NavGraph[] list = graphsToScan ?? data.graphs ?? new NavGraph[0];
        Stopwatch sw = Stopwatch.StartNew();
        isScanning = true;
        OnPreScan?.Invoke(this);
        yield return new Progress(0f, "Pre processing graphs");
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i] == null) continue;
            OnGraphPreScan?.Invoke(list[i]);
            OnGraphPostScan?.Invoke(list[i]);
            yield return new Progress((i + 1f) / (list.Length + 1f), "Scanning graph " + (i + 1) + " of " + list.Length);
        }
        isScanning = false;
        lastScanTime = (float)sw.Elapsed.TotalSeconds;
        OnPostScan?.Invoke(this);
        OnLatePostScan?.Invoke(this);
        OnGraphsUpdated?.Invoke(this);
        yield return new Progress(1f, "Done");
    }

    // ---- paths ----
    public PathProcessor.GraphUpdateLock PausePathfinding() => new PathProcessor.GraphUpdateLock(pathProcessor);

    public static void StartPath(Path path, bool pushToFront = false)
    {
        if (path == null) return;
        if (active != null && active.pathProcessor.locks > 0) { active.pathProcessor.pending.Add(path); return; }
        Calculate(path);
    }

    public static void BlockUntilCalculated(Path path)
    {
        if (path == null || path.IsDone()) return;
        if (active != null) active.pathProcessor.pending.Remove(path);
        Calculate(path);
    }

    internal static void Calculate(Path p)
    {
        if (p.done) return;
        if (active == null)
        {
            p.error = true;
            p.errorLog = "There is no AstarPath object in the scene";
            UnityEngine.Debug.LogError(p.errorLog);
        }
        else
        {
            OnPathPreSearch?.Invoke(p);
            p.vectorPath = new List<Vector3> { p.startPoint, p.endPoint };
        }
        p.done = true;
        if (active != null) OnPathPostSearch?.Invoke(p);
        p.callback?.Invoke(p);
    }

    public NNInfo GetNearest(Vector3 position) => GetNearest(position, NNConstraint.None, null);
    public NNInfo GetNearest(Vector3 position, NNConstraint constraint) => GetNearest(position, constraint, null);
    public NNInfo GetNearest(Vector3 position, NNConstraint constraint, GraphNode hint) => new NNInfo(hint, position);
    public GraphNode GetNearest(Ray ray) => null;
}
