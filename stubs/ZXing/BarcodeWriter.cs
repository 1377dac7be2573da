// Stand-in for the non-generic ZXing.BarcodeWriter of ZXing.Net's Unity build, which writes a barcode
// as Color32[] pixels. An adapter over the real ZXing.Net package: BarcodeWriter<Color32[]> with a
// renderer that turns the encoded BitMatrix into black and white pixels.
using UnityEngine;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing
{
    public class BarcodeWriter : BarcodeWriter<Color32[]>
    {
        public BarcodeWriter()
        {
            Renderer = new Color32Pixels();
        }

        /// One Color32 per module of the matrix, row after row from the bottom row up (a texture's
        /// first row is its bottom one): set modules black, the others white, all opaque.
        sealed class Color32Pixels : IBarcodeRenderer<Color32[]>
        {
            static readonly Color32 Dark = new Color32(0, 0, 0, 255);
            static readonly Color32 Light = new Color32(255, 255, 255, 255);

            public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);

            public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
            {
                int w = matrix.Width, h = matrix.Height;
                var pixels = new Color32[w * h];
                for (int y = 0; y < h; y++)
                {
                    int row = (h - 1 - y) * w;
                    for (int x = 0; x < w; x++) pixels[row + x] = matrix[x, y] ? Dark : Light;
                }
                return pixels;
            }
        }
    }
}
