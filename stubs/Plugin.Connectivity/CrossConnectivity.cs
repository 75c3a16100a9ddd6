// Stand-in for the Plugin.Connectivity library: reports the machine's real network state.
using System.Net.NetworkInformation;

namespace Plugin.Connectivity
{
	public class CrossConnectivity
	{
		public static CrossConnectivity Current { get; } = new CrossConnectivity();

		public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
	}
}
