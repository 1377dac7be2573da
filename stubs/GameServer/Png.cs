// Stand-in for the game's server: a tiny PNG encoder for the head images it hands out (a few pixels
// of colour made from the user id). Truecolour, 8 bits a channel, no filtering, zlib-compressed.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GameServer
{
    internal static class Png
    {
        static readonly uint[] CrcTable = MakeTable();

        static uint[] MakeTable()
        {
            var t = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[n] = c;
            }
            return t;
        }

        public static uint Crc32(byte[] data, int offset, int count, uint crc = 0)
        {
            crc ^= 0xFFFFFFFFu;
            for (int i = offset; i < offset + count; i++) crc = CrcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFFu;
        }

        /// <summary>Encodes width x height RGB pixels (3 bytes each, row by row).</summary>
        public static byte[] Encode(int width, int height, byte[] rgb)
        {
            var raw = new MemoryStream();
            for (int y = 0; y < height; y++)
            {
                raw.WriteByte(0); // filter: none
                raw.Write(rgb, y * width * 3, width * 3);
            }
            var packed = new MemoryStream();
            using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) raw.WriteTo(z);

            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
            var ihdr = new byte[13];
            WriteBE(ihdr, 0, (uint)width);
            WriteBE(ihdr, 4, (uint)height);
            ihdr[8] = 8;  // bit depth
            ihdr[9] = 2;  // colour type: truecolour
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", packed.ToArray());
            Chunk(png, "IEND", Array.Empty<byte>());
            return png.ToArray();
        }

        /// <summary>An 8x8 head image: two colours from the seed in a mirrored pattern.</summary>
        public static byte[] Head(string seed)
        {
            uint h = Crc32(Encoding.UTF8.GetBytes(seed ?? ""), 0, Encoding.UTF8.GetByteCount(seed ?? ""));
            byte r = (byte)(h & 0xFF), g = (byte)((h >> 8) & 0xFF), b = (byte)((h >> 16) & 0xFF);
            const int size = 8;
            var rgb = new byte[size * size * 3];
            for (int y = 0; y < size; y++)
                for (int x = 0; x < size; x++)
                {
                    int mx = x < size / 2 ? x : size - 1 - x;
                    bool on = ((h >> ((y * 4 + mx) % 32)) & 1) != 0;
                    int i = (y * size + x) * 3;
                    rgb[i] = on ? r : (byte)240;
                    rgb[i + 1] = on ? g : (byte)240;
                    rgb[i + 2] = on ? b : (byte)240;
                }
            return Encode(size, size, rgb);
        }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4];
            WriteBE(len, 0, (uint)data.Length);
            s.Write(len, 0, 4);
            var body = new byte[4 + data.Length];
            Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
            Buffer.BlockCopy(data, 0, body, 4, data.Length);
            s.Write(body, 0, body.Length);
            var crc = new byte[4];
            WriteBE(crc, 0, Crc32(body, 0, body.Length));
            s.Write(crc, 0, 4);
        }

        static void WriteBE(byte[] b, int o, uint v)
        {
            b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v;
        }
    }
}
