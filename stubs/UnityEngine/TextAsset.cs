// Stand-in for UnityEngine (Unity engine): a text or binary file asset.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] _bytes;

        public TextAsset(string text) { _bytes = Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes, string name) { _bytes = bytes; this.name = name; }

        public string text => Encoding.UTF8.GetString(_bytes);
        public byte[] bytes => _bytes;
    }
}
