// Stand-in for the A* Pathfinding Project: settings enums and the event delegates AstarPath uses.
namespace Pathfinding
{
    public enum ThreadCount { AutomaticLowLoad = -1, AutomaticHighLoad = -2, None = 0, One = 1, Two, Three, Four, Five, Six, Seven, Eight }
    public enum Heuristic { Manhattan, DiagonalManhattan, Euclidean, None }
    public enum GraphDebugMode { SolidColor, H, G, F, Penalty, Areas, Tags, HierarchicalNode }
    public enum PathLog { None, Normal, Heavy, InGame, OnlyErrors }

    public delegate void OnGraphDelegate(NavGraph graph);
    public delegate void OnPathDelegate(Path p);
    public delegate void OnScanDelegate(AstarPath script);
}
