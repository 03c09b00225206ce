// Stand-in for the Unity engine's AndroidJavaClass (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(JavaStandIn.Create(className))
		{
		}
	}
}
