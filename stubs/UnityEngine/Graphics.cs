// Stand-in for Unity's textures and rendering: Texture, Texture2D, TextureFormat, RenderTexture,
// RenderTextureFormat, Graphics.Blit, Material, Shader, Sprite, Camera, Renderer/MeshRenderer and
// ScreenCapture. Textures hold real pixels (Color32, row 0 at the bottom as in Unity): Texture2D
// reads and writes them, decodes PNG/JPG (StbImageSharp) and encodes PNG (StbImageWriteSharp);
// RenderTexture is a pixel buffer that Blit copies into and ReadPixels reads back. Nothing is drawn:
// a camera's Render fills its target with its clear colour, and the screen reads as black.
using System;
using System.IO;

namespace UnityEngine
{
    public enum TextureFormat { ARGB4444, RGBA32, ARGB32 }

    public enum RenderTextureFormat { Default }

    public abstract class Texture : Object
    {
        internal int w, h;
        internal Color32[] pixels;

        internal Texture(int width, int height) { Resize(width, height); }

        public virtual int width => w;
        public virtual int height => h;

        internal void Resize(int width, int height)
        {
            if (width < 0 || height < 0) throw new ArgumentException("Texture size must not be negative.");
            w = width;
            h = height;
            pixels = new Color32[width * height];
        }

        internal void Fill(Color32 c)
        {
            for (int i = 0; i < pixels.Length; i++) pixels[i] = c;
        }

        /// Copies src into this texture, scaled to this size (nearest pixel).
        internal void CopyScaled(Texture src)
        {
            if (src.w == 0 || src.h == 0) return;
            for (int y = 0; y < h; y++)
            {
                int sy = (int)((long)y * src.h / h);
                for (int x = 0; x < w; x++) pixels[y * w + x] = src.pixels[sy * src.w + (int)((long)x * src.w / w)];
            }
        }

        /// A copy (Instantiate) has its own pixels.
        internal override Object CloneAsset()
        {
            var copy = (Texture)base.CloneAsset();
            copy.pixels = (Color32[])pixels.Clone();
            return copy;
        }
    }

    public class Texture2D : Texture
    {
        /// Side of the blank placeholder texture that stands for an image asset.
        const int PlaceholderSize = 100;
        static Texture2D white;

        /// The engine's plain white texture (4 x 4).
        internal static Texture2D White
        {
            get
            {
                if (white == null) { white = new Texture2D(4, 4); white.Fill(new Color32(255, 255, 255, 255)); }
                return white;
            }
        }

        internal Texture2D() : this(PlaceholderSize, PlaceholderSize) { }
        public Texture2D(int width, int height) : base(width, height) { }
        /// The format and mip chain are not kept: the pixels are always 8-bit RGBA.
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height) { }

        /// Out-of-range coordinates repeat (the default wrap mode).
        int Index(int x, int y)
        {
            x %= w; if (x < 0) x += w;
            y %= h; if (y < 0) y += h;
            return y * w + x;
        }

        public Color GetPixel(int x, int y) => w == 0 || h == 0 ? Color.clear : (Color)pixels[Index(x, y)];

        public void SetPixel(int x, int y, Color color)
        {
            if (w == 0 || h == 0) return;
            pixels[Index(x, y)] = color;
        }

        /// The colours of all pixels, row by row from the bottom.
        public void SetPixels32(Color32[] colors)
        {
            if (colors == null) throw new ArgumentNullException(nameof(colors));
            if (colors.Length < pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, pixels, pixels.Length);
        }

        /// The pixels here are what the texture shows: there is nothing to upload.
        public void Apply() { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

        /// Reads the rectangle `source` of the active render target (RenderTexture.active, or the screen
        /// when none is) into this texture at (destX, destY). Parts outside either are skipped.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            var rt = RenderTexture.active;
            int srcW = rt != null ? rt.w : Screen.width, srcH = rt != null ? rt.h : Screen.height;
            int sx0 = (int)source.x, sy0 = (int)source.y, rw = (int)source.width, rh = (int)source.height;
            var black = new Color32(0, 0, 0, 255);
            for (int j = 0; j < rh; j++)
            {
                int sy = sy0 + j, dy = destY + j;
                if (sy < 0 || sy >= srcH || dy < 0 || dy >= h) continue;
                for (int i = 0; i < rw; i++)
                {
                    int sx = sx0 + i, dx = destX + i;
                    if (sx < 0 || sx >= srcW || dx < 0 || dx >= w) continue;
                    pixels[dy * w + dx] = rt != null ? rt.pixels[sy * rt.w + sx] : black;
                }
            }
        }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) => ReadPixels(source, destX, destY);

        /// Decodes a PNG or JPG: the texture takes the image's size and pixels. False if it is no image.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            StbImageSharp.ImageResult img;
            try { img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            if (img == null || img.Data == null) return false;
            Resize(img.Width, img.Height);
            // the image's rows run from the top, the texture's from the bottom
            for (int y = 0; y < h; y++)
            {
                int src = (h - 1 - y) * w * 4;
                for (int x = 0; x < w; x++, src += 4)
                    pixels[y * w + x] = new Color32(img.Data[src], img.Data[src + 1], img.Data[src + 2], img.Data[src + 3]);
            }
            return true;
        }

        public byte[] EncodeToPNG() => EncodePng(w, h, pixels);

        internal static byte[] EncodePng(int width, int height, Color32[] pixels)
        {
            var data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
            {
                int dst = (height - 1 - y) * width * 4;
                for (int x = 0; x < width; x++, dst += 4)
                {
                    var c = pixels == null ? new Color32(0, 0, 0, 255) : pixels[y * width + x];
                    data[dst] = c.r; data[dst + 1] = c.g; data[dst + 2] = c.b; data[dst + 3] = c.a;
                }
            }
            using var ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
            return ms.ToArray();
        }
    }

    /// A render target: a pixel buffer that Blit and Camera.Render write and ReadPixels reads.
    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        RenderTexture() : this(256, 256, 0) { }
        public RenderTexture(int width, int height, int depth) : base(width, height) { }

        public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height, 0);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) => new RenderTexture(width, height, depthBuffer);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) => new RenderTexture(width, height, depthBuffer);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public static class Graphics
    {
        /// Copies source into dest, scaled to dest's size, and makes dest the active render target.
        public static void Blit(Texture source, RenderTexture dest)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            if (dest == null) return; // to the screen: nothing is drawn
            dest.CopyScaled(source);
            RenderTexture.active = dest;
        }

        /// The material's shader is not run: a plain copy.
        public static void Blit(Texture source, RenderTexture dest, Material mat) => Blit(source, dest);
    }

    public sealed class Shader : Object
    {
        Shader() { }
    }

    public class Material : Object
    {
        internal Material() { }
        /// The shader is not run (nothing is drawn), so it is not kept.
        public Material(Shader shader) { }

        public Color color { get; set; } = Color.white;
    }

    public sealed class Sprite : Object
    {
        const float PixelsPerUnit = 100f;
        Texture2D tex;
        Rect rect;
        Vector2 pivot;

        /// A blank placeholder: the whole of a blank texture, pivot in the middle.
        Sprite()
        {
            tex = new Texture2D();
            rect = new Rect(0, 0, tex.width, tex.height);
            pivot = new Vector2(0.5f, 0.5f);
        }

        /// pivot is relative to the rect (0..1).
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null) throw new ArgumentNullException(nameof(texture));
            return new Sprite { tex = texture, rect = rect, pivot = pivot };
        }

        public Texture2D texture => tex;
        public Rect textureRect => rect;
        /// In world units (100 pixels a unit), around the pivot.
        public Bounds bounds => new Bounds(
            new Vector3((0.5f - pivot.x) * rect.width / PixelsPerUnit, (0.5f - pivot.y) * rect.height / PixelsPerUnit, 0),
            new Vector3(rect.width / PixelsPerUnit, rect.height / PixelsPerUnit, 0));
    }

    public sealed class Camera : Behaviour
    {
        /// What Render clears its target to (nothing else is drawn).
        internal Color clearColor = Color.black;

        /// The first active, enabled camera tagged "MainCamera" (null if none).
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public RenderTexture targetTexture { get; set; }

        public void Render()
        {
            targetTexture?.Fill(clearColor);
        }
    }

    public class Renderer : Component
    {
        Material mat = new Material();

        public Material material { get => mat; set => mat = value; }
        public int sortingOrder { get; set; }

        /// A copy draws with its own material instance.
        internal override void AfterClone()
        {
            if (mat != null) mat = (Material)mat.CloneAsset();
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public static class ScreenCapture
    {
        /// Writes a blank (black) PNG of the screen's size once the frame is over, as Unity writes the
        /// capture after rendering. A relative name is under Application.persistentDataPath.
        public static void CaptureScreenshot(string filename)
        {
            var path = Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename);
            int width = Screen.width, height = Screen.height;
            EngineLoop.Post(() => File.WriteAllBytes(path, Texture2D.EncodePng(width, height, null)));
        }
    }
}
