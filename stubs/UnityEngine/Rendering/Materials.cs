// Stands in for the Unity engine: materials holding their named properties, and shaders known by
// name. Nothing is compiled or drawn, so no shader is supported by the graphics device.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		private static readonly Dictionary<string, Shader> _shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader shader;
			if (!_shaders.TryGetValue(name, out shader) || shader == null)
				_shaders[name] = shader = new Shader { name = name };
			return shader;
		}

		public bool isSupported
		{
			get { return false; }
		}
	}

	public class Material : Object
	{
		public Shader shader;

		private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			_properties = new Dictionary<string, object>(source._properties);
		}

		// A property exists once a value has been given to it.
		public bool HasProperty(string name)
		{
			return _properties.ContainsKey(name);
		}

		private T Get<T>(string name)
		{
			object value;
			return _properties.TryGetValue(name, out value) ? (T)value : default(T);
		}

		public void SetFloat(string name, float value) { _properties[name] = value; }
		public void SetTexture(string name, Texture value) { _properties[name] = value; }
		public void SetTextureOffset(string name, Vector2 value) { _properties[name + "_ST.offset"] = value; }

		public Color color
		{
			get { return Get<Color>("_Color"); }
			set { _properties["_Color"] = value; }
		}

		public Texture mainTexture
		{
			get { return Get<Texture>("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset
		{
			get { return Get<Vector2>("_MainTex_ST.offset"); }
			set { SetTextureOffset("_MainTex", value); }
		}
	}
}
