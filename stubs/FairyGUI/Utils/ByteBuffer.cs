// Stand-in for FairyGUI.Utils: ByteBuffer, a big-endian reader over a byte array (views' binary data).
using System;
using System.Text;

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

        public int length => _length;
        public int position { get => _pos; set => _pos = value; }

        public void Skip(int count) => _pos += count;

        byte Next()
        {
            if (_pos < 0 || _pos >= _length) throw new IndexOutOfRangeException("FairyGUI: ByteBuffer read past the end");
            return buffer[_offset + _pos++];
        }

        public byte ReadByte() => Next();
        public bool ReadBool() => Next() == 1;
        public short ReadShort() => (short)((Next() << 8) | Next());
        public ushort ReadUshort() => (ushort)((Next() << 8) | Next());
        public int ReadInt() => (Next() << 24) | (Next() << 16) | (Next() << 8) | Next();
        public float ReadFloat() => BitConverter.Int32BitsToSingle(ReadInt());

        public string ReadString()
        {
            int len = ReadUshort();
            if (_pos + len > _length) throw new IndexOutOfRangeException("FairyGUI: ByteBuffer read past the end");
            string s = Encoding.UTF8.GetString(buffer, _offset + _pos, len);
            _pos += len;
            return s;
        }
    }
}
