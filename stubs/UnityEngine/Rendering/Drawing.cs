// Stands in for the Unity engine: the immediate drawing calls. Nothing is drawn; a GL clear sets
// the pixels of the active render texture.
namespace UnityEngine
{
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) {}
	}

	public static class GL
	{
		public const int TRIANGLES = 4;

		public static void Begin(int mode) {}

		public static void End() {}

		public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor)
		{
			var target = RenderTexture.active;
			if (clearColor && target != null)
			{
				for (int i = 0; i < target.pixels.Length; i++)
					target.pixels[i] = backgroundColor;
			}
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix { get; set; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawLine(Vector3 from, Vector3 to) {}

		public static void DrawSphere(Vector3 center, float radius) {}
	}
}
