/*
 * Empty class with only a default constructor and no state or behaviour.
 */
namespace Ixdalin.StorageSDKs.ESeries
{
	public class Utility
	{
		public Utility()
		{
		}
	}
}
