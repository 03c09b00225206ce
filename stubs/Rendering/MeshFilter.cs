// Stand-in for the Unity engine's MeshFilter (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		Mesh pMesh;

		// This filter's own mesh: a shared mesh is cloned on the first get (a new empty one when none).
		public Mesh mesh
		{
			get
			{
				if ((object)pMesh == null)
				{
					pMesh = new Mesh();
					pMesh.pOwner = this;
				}
				else if (!ReferenceEquals(pMesh.pOwner, this))
				{
					Mesh lInstance = new Mesh(pMesh);
					lInstance.pOwner = this;
					pMesh = lInstance;
				}
				return pMesh;
			}
			set { pMesh = value; }
		}
	}
}
