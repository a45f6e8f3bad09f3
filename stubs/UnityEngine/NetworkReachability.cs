// Stand-in for UnityEngine.NetworkReachability: how Application.internetReachability says the network is reached.
namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}
}
