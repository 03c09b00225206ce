// Stand-in for the Heyzap ad SDK's HZBannerShowOptions (written from the callers and the SDK's public docs).
namespace Heyzap
{
	public class HZBannerShowOptions
	{
		public string Position;
	}
}
