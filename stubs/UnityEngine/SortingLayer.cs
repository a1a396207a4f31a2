// Stand-in for UnityEngine (Unity engine): sorting layers. The project adds none, so there is only Unity's
// built-in "Default" layer (value 0); an unknown name also gives 0, as in Unity.
namespace UnityEngine
{
    public struct SortingLayer
    {
        public static int GetLayerValueFromName(string name) => 0;
    }
}
