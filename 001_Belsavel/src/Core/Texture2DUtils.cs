/*
 * Builds a new texture of the given size, 1×1 by default, filled with one solid color; Apply
 * uploads the pixels so the texture is ready to use.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class Texture2DUtils
    {
        public static Texture2D CreateTextureWithColor(Color color, int width = 1, int height = 1)
        {
            Color[] colors = new Color[width * height];
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = color;
            }
            Texture2D texture = new Texture2D(width, height);
            texture.SetPixels(colors);
            texture.Apply();
            return texture;
        }
    }
}
