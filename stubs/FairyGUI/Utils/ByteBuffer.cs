// Stand-in for FairyGUI.Utils: ByteBuffer, a big-endian reader over a byte array (views' binary data).
namespace FairyGUI.Utils
{
    public class ByteBuffer
    {
        readonly byte[] buffer;

        public ByteBuffer(byte[] data) { buffer = data; }

        public int position { get; set; }

        public byte ReadByte() => buffer[position++];
        public int ReadInt() => (ReadByte() << 24) | (ReadByte() << 16) | (ReadByte() << 8) | ReadByte();
    }
}
