/*
 * Copies image data into readable Texture2D objects on the GPU: a texture is drawn with
 * Graphics.Blit into a RenderTexture, made active and read back with ReadPixels.
 * textureToTexture2D fills a caller-made Texture2D of the same size, skipping the blit when the
 * source already is a RenderTexture, and ByteToTexture2D decodes encoded image bytes with
 * LoadImage.
 */
using System;
using UnityEngine;
/**
 * 图片工具
 */
public class GzImageTools
{
    private Texture2D TextureToTexture2D(Texture texture)
    {

        Texture2D texture2D = new Texture2D(texture.width, texture.height, TextureFormat.RGBA32, false);

        // ReadPixels reads from whichever RenderTexture is active, so the previous one is saved
        // here and restored after reading.
        RenderTexture currentRT = RenderTexture.active;
        RenderTexture renderTexture = RenderTexture.GetTemporary(texture.width, texture.height, 32);
        Graphics.Blit(texture, renderTexture);

        RenderTexture.active = renderTexture;
        texture2D.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
        texture2D.Apply();

        RenderTexture.active = currentRT;
        RenderTexture.ReleaseTemporary(renderTexture);
        return texture2D;
    }

    

    /// <summary>
    /// 转成Texture2D
    /// <para>使用GPU渲染</para>
    /// </summary>
    /// <param name="texture">目标Texture</param>
    /// <param name="texture2D">Texture2D它需要有<see cref="Texture.width"/>和<see cref="Texture.height"/>宽高</param>
    public static void textureToTexture2D(Texture texture, Texture2D texture2D)
    {
        if (texture == null)
        {
            throw new ArgumentNullException("texture");
        }

        if (texture2D == null)
        {
            throw new ArgumentNullException("texture2D");
        }

        if (texture.width != texture2D.width || texture.height != texture2D.height)
        {
            throw new ArgumentException("texture and texture2D need to be the same size.");
        }

        RenderTexture currentRT = RenderTexture.active;
        if (texture is RenderTexture renderTexture)
        {
            // 转换图片格式，使用GPU转换
            RenderTexture.active = renderTexture;
            texture2D.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0, false);
            texture2D.Apply(false, false);
        }
        else
        {
            // A temporary without a depth buffer is enough for a blit; it is released after
            // reading so the pool can reuse it.
            renderTexture = RenderTexture.GetTemporary(texture.width, texture.height, 0, RenderTextureFormat.Default);
            Graphics.Blit(texture, renderTexture);

            RenderTexture.active = renderTexture;
            texture2D.ReadPixels(new Rect(0, 0, texture.width, texture.height), 0, 0, false);
            texture2D.Apply(false, false);
            RenderTexture.ReleaseTemporary(renderTexture);
        }

        RenderTexture.active = currentRT;
    }

    /// <summary>
    /// 数组转Texture2D
    /// </summary>
    /// <param name="data"></param>
    /// <param name="x">默认1366宽</param>
    /// <param name="y">默认2048高</param>
    public static Texture2D ByteToTexture2D(byte[] data, int x = 1366, int y = 2048)
    {
        // LoadImage resizes the texture to the decoded image, so x and y are only the starting
        // size.
        Texture2D t2d = new Texture2D(x, y);
        t2d.LoadImage(data);

        return t2d;
    }

}
