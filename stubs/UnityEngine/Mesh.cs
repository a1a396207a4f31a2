// Stand-in for UnityEngine (Unity engine): Mesh (a named object; no geometry is kept).
namespace UnityEngine
{
    public class Mesh : Object
    {
    }
}
