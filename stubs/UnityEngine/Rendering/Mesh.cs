// Stands in for the Unity engine: mesh data (vertices, triangles, colors, bone weights) held in
// memory; combining meshes is done for real. Nothing is uploaded or drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct BoneWeight
	{
		public int boneIndex0;
		public int boneIndex1;
		public int boneIndex2;
		public int boneIndex3;
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class Mesh : Object
	{
		private Vector3[] _vertices = new Vector3[0];

		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Bounds bounds;

		public Mesh() {}

		internal Mesh(Mesh source)
		{
			name = source.name;
			_vertices = (Vector3[])source._vertices.Clone();
			triangles = (int[])source.triangles.Clone();
			colors = (Color[])source.colors.Clone();
			boneWeights = (BoneWeight[])source.boneWeights.Clone();
			bounds = source.bounds;
		}

		// Setting the vertices recomputes the bounds.
		public Vector3[] vertices
		{
			get { return (Vector3[])_vertices.Clone(); }
			set { _vertices = (Vector3[])value.Clone(); RecalculateBounds(); }
		}

		public int vertexCount
		{
			get { return _vertices.Length; }
		}

		public void RecalculateBounds()
		{
			bounds = new Bounds(_vertices.Length > 0 ? _vertices[0] : Vector3.zero, Vector3.zero);
			foreach (var vertex in _vertices)
				bounds.Encapsulate(vertex);
		}

		public void MarkDynamic() {}

		// Appends each mesh, its vertices placed by its matrix and its triangles shifted past the
		// vertices before it. Colors are kept when every mesh has them.
		public void CombineMeshes(CombineInstance[] combine)
		{
			var vertexList = new List<Vector3>();
			var triangleList = new List<int>();
			var colorList = new List<Color>();
			foreach (var instance in combine)
			{
				int offset = vertexList.Count;
				vertexList.AddRange(instance.mesh._vertices.Select(v => instance.transform.MultiplyPoint(v)));
				triangleList.AddRange(instance.mesh.triangles.Select(t => t + offset));
				colorList.AddRange(instance.mesh.colors);
			}
			vertices = vertexList.ToArray();
			triangles = triangleList.ToArray();
			colors = colorList.Count == vertexList.Count ? colorList.ToArray() : new Color[0];
		}
	}
}
