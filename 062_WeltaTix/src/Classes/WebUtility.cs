using System.Net.NetworkInformation;

namespace WeltaTix.Classes
{
  /// <summary>
  /// Network helpers of the commands that open web addresses.
  /// </summary>
  public static class WebUtility
  {
    /// <summary>True when a network connection is available.</summary>
    public static bool CheckConnectionStatus()
    {
      return NetworkInterface.GetIsNetworkAvailable();
    }
  }
}
