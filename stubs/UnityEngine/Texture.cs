// Stand-in for Unity's Texture2D and ImageConversion: a pixel grid that can read the (blank) screen and
// encode/decode real PNG files through BigGustave. Row 0 is the bottom row, as in Unity.
using System;
using System.IO;
using BigGustave;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        /// <summary>What ReadPixels finds on the screen: nothing is drawn, so plain opaque black.</summary>
        private static readonly Color ScreenColor = Color.black;

        private Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            Reinitialize(width, height);
        }

        public TextureFormat format { get; internal set; }

        /// <summary>Resizes the texture; every pixel becomes clear.</summary>
        public void Reinitialize(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        /// <summary>Coordinates outside the texture are clamped to its edge.</summary>
        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

        /// <summary>Coordinates outside the texture are ignored.</summary>
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                pixels[y * width + x] = color;
            }
        }

        /// <summary>Copies the screen area (clipped to Screen.width/height) to (destX, destY).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    int screenX = (int)source.x + x;
                    int screenY = (int)source.y + y;
                    if (screenX >= 0 && screenY >= 0 && screenX < Screen.width && screenY < Screen.height)
                    {
                        SetPixel(destX + x, destY + y, ScreenColor);
                    }
                }
            }
        }

        public void Apply()
        {
        }
    }

    public static class ImageConversion
    {
        /// <summary>A real PNG file (RGB for RGB24 textures, RGBA otherwise).</summary>
        public static byte[] EncodeToPNG(this Texture2D tex)
        {
            PngBuilder builder = PngBuilder.Create(tex.width, tex.height, tex.format != TextureFormat.RGB24);
            for (int y = 0; y < tex.height; y++)
            {
                for (int x = 0; x < tex.width; x++)
                {
                    Color c = tex.GetPixel(x, tex.height - 1 - y);
                    builder.SetPixel(new Pixel(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a), false), x, y);
                }
            }
            using (var stream = new MemoryStream())
            {
                builder.Save(stream);
                return stream.ToArray();
            }
        }

        /// <summary>Reads a PNG file and resizes the texture to it; false if the data isn't a PNG.</summary>
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            Png png;
            try
            {
                png = Png.Open(new MemoryStream(data));
            }
            catch (Exception)
            {
                return false;
            }
            tex.Reinitialize(png.Width, png.Height);
            tex.format = png.HasAlphaChannel ? TextureFormat.RGBA32 : TextureFormat.RGB24;
            for (int y = 0; y < png.Height; y++)
            {
                for (int x = 0; x < png.Width; x++)
                {
                    Pixel p = png.GetPixel(x, y);
                    tex.SetPixel(x, png.Height - 1 - y, new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f));
                }
            }
            return true;
        }

        private static byte ToByte(float value) => (byte)Math.Round(Math.Clamp(value, 0f, 1f) * 255f);
    }
}
