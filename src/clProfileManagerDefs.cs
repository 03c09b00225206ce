using UnityEngine;

public class clProfileManagerDefs
{
	//--
	// pProduct is indexed by product id (0 .. clGameDefs.cNUMBER_PRODUCTS - 1); pIndex is the selected product.
	public struct stShop
	{
		public int pTokens;
		public bool[] pProduct;
		public int pIndex;
	}
	//--
}
