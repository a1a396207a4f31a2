// Stand-in for UnityEngine (Unity engine): the logger behind Debug (Debug.unityLogger); logEnabled silences it.
namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled { get; set; } = true;
    }
}
