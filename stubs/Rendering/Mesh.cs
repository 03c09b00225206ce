// Stand-in for the Unity engine's Mesh (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class Mesh : Object
	{
		// The mesh filter whose own instance this is (MeshFilter.mesh); null for a shared mesh.
		internal MeshFilter pOwner;

		Vector3[] pVertices = new Vector3[0];
		int[] pTriangles = new int[0];

		public Mesh()
		{
			name = string.Empty;
		}

		internal Mesh(Mesh aSource)
		{
			name = aSource.name + " Instance";
			pVertices = aSource.pVertices;
			pTriangles = aSource.pTriangles;
		}

		// Both arrays are copies each way, as in Unity: an edit counts only once assigned back.
		public Vector3[] vertices
		{
			get { return (Vector3[])pVertices.Clone(); }
			set { pVertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
		}

		public int[] triangles
		{
			get { return (int[])pTriangles.Clone(); }
			set { pTriangles = value == null ? new int[0] : (int[])value.Clone(); }
		}

		// Nothing is drawn or lit, so there are no bounds or normals to keep.
		public void RecalculateBounds()
		{
		}

		public void RecalculateNormals()
		{
		}
	}
}
