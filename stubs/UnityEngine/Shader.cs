// Stand-in for UnityEngine (Unity engine): Shader (no instances are made).

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        Shader() { }
    }
}
