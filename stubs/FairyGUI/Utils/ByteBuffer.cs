// Stand-in for FairyGUI.Utils: ByteBuffer, a big-endian reader over a byte array (views' binary data).
using System;

namespace FairyGUI.Utils
{
    public class ByteBuffer
    {
        public byte[] buffer;
        readonly int _offset, _length;
        int _pos;

        public ByteBuffer(byte[] data, int offset = 0, int length = -1)
        {
            buffer = data;
            _offset = offset;
            _length = length < 0 ? data.Length - offset : length;
        }

        public int position { get => _pos; set => _pos = value; }

        byte Next()
        {
            if (_pos < 0 || _pos >= _length) throw new IndexOutOfRangeException("FairyGUI: ByteBuffer read past the end");
            return buffer[_offset + _pos++];
        }

        public byte ReadByte() => Next();
        public int ReadInt() => (Next() << 24) | (Next() << 16) | (Next() << 8) | Next();
    }
}
