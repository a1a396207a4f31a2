// Stand-in for the A* Pathfinding Project: settings enums and the event delegates AstarPath uses.
namespace Pathfinding
{
    public enum ThreadCount { None, One }
    public enum Heuristic { }
    public enum GraphDebugMode { }
    public enum PathLog { }

    public delegate void OnGraphDelegate(NavGraph graph);
    public delegate void OnPathDelegate(Path p);
    public delegate void OnScanDelegate(AstarPath script);
}
