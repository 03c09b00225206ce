// Stand-in for the Unity engine's Mesh (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class Mesh : Object
	{
		// The mesh filter whose own instance this is (MeshFilter.mesh); null for a shared mesh.
		internal MeshFilter pOwner;

		Vector3[] pVertices = new Vector3[0];

		public Mesh()
		{
			name = string.Empty;
		}

		internal Mesh(Mesh aSource)
		{
			name = aSource.name + " Instance";
			pVertices = aSource.pVertices;
		}

		// The array is a copy each way, as in Unity: an edit counts only once assigned back.
		public Vector3[] vertices
		{
			get { return (Vector3[])pVertices.Clone(); }
			set { pVertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
		}

		// Nothing is drawn, so there are no bounds to keep.
		public void RecalculateBounds()
		{
		}
	}
}
