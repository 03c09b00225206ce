// Stand-in for the Unity engine's Renderer (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] pMaterials = new Material[0];

		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";

		public Material sharedMaterial
		{
			get { return pMaterials.Length > 0 ? pMaterials[0] : null; }
			set { mSetFirst(value); }
		}

		// The first material as this renderer's own instance: a shared material is cloned once.
		public Material material
		{
			get { return pMaterials.Length > 0 ? mInstance(0) : null; }
			set { mSetFirst(value); }
		}

		// Every material as this renderer's own instance, in a new array.
		public Material[] materials
		{
			get
			{
				for (int i = 0; i < pMaterials.Length; i++)
					mInstance(i);
				return (Material[])pMaterials.Clone();
			}
			set { pMaterials = value == null ? new Material[0] : (Material[])value.Clone(); }
		}

		void mSetFirst(Material aMaterial)
		{
			Material[] lMaterials = pMaterials.Length > 0 ? (Material[])pMaterials.Clone() : new Material[1];
			lMaterials[0] = aMaterial;
			pMaterials = lMaterials;
		}

		// The array is replaced, never written in place, so a copy of this renderer keeps its own.
		Material mInstance(int aIndex)
		{
			Material lMaterial = pMaterials[aIndex];
			if ((object)lMaterial == null || ReferenceEquals(lMaterial.pOwner, this))
				return lMaterial;
			Material lInstance = new Material(lMaterial);
			lInstance.name = lMaterial.name + " (Instance)";
			lInstance.pOwner = this;
			Material[] lMaterials = (Material[])pMaterials.Clone();
			lMaterials[aIndex] = lInstance;
			pMaterials = lMaterials;
			return lInstance;
		}
	}
}
