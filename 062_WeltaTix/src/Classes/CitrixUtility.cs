using System;

namespace WeltaTix.Classes
{
  /// <summary>
  /// Tells whether the program runs in a Citrix session (the session name of a Citrix ICA session starts with "ICA").
  /// </summary>
  public static class CitrixUtility
  {
    public static bool CheckIsCitrixEnvironment()
    {
      string sessionName = Environment.GetEnvironmentVariable("SESSIONNAME") ?? "";
      return sessionName.StartsWith("ICA", StringComparison.OrdinalIgnoreCase);
    }
  }
}
