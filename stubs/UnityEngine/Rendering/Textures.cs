// Stands in for the Unity engine: textures holding their pixels in memory, render textures that
// nothing draws into but a clear, and sprites cut from textures.
namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32
	}

	public enum RenderTextureFormat
	{
		ARGB32
	}

	public enum SpriteAlignment
	{
		Center,
		TopLeft,
		TopCenter,
		TopRight,
		LeftCenter,
		RightCenter,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	public class Texture : Object
	{
		Color[] _pixels;

		// Row by row from the bottom left; made when first drawn to or read, so a render target that nothing
		// clears or reads holds none.
		internal Color[] pixels
		{
			get { return _pixels ?? (_pixels = new Color[width * height]); }
		}

		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }

		internal Texture(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : base(width, height) {}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : base(width, height) {}

		public void SetPixels(Color[] colors)
		{
			colors.CopyTo(pixels, 0);
		}

		public Color32[] GetPixels32()
		{
			var result = new Color32[pixels.Length];
			for (int i = 0; i < pixels.Length; i++)
				result[i] = pixels[i];
			return result;
		}

		// Copies the rectangle of the active render texture to this texture at (destX, destY).
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			var from = RenderTexture.active;
			if (from == null)
				return;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
					if (sx < from.width && sy < from.height && dx < width && dy < height)
						pixels[dy * width + dx] = from.pixels[sy * from.width + sx];
				}
			}
		}

		public void Apply() {}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		public RenderTexture(int width, int height, int depth) : base(width, height) {}

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : base(width, height) {}

		public bool Create() { return true; }

		public void Release() {}

		public void MarkRestoreExpected() {}
	}

	public class Sprite : Object
	{
		internal Texture2D texture;
		internal Rect rect;
		internal Vector2 pivot;
		internal float pixelsPerUnit = 100f;

		// A sprite of the texture's rectangle; the pivot is relative to the rectangle (0.5, 0.5 is
		// its centre).
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
		}

		internal Bounds bounds
		{
			get
			{
				var size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f);
				var center = new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f);
				return new Bounds(center, size);
			}
		}
	}
}
