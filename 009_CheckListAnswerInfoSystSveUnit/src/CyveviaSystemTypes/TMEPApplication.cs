using Borland.Delphi;

namespace CyveviaSystemTypes
{
  /// <summary>
  /// Which kind of application runs the Delphi units. The studio application sets IsStudioApp at
  /// its start, together with TStorageUnitHelper.Init.
  /// </summary>
  [TUnitNameAttribute("CyveviaSystemTypes")]
  public class TMEPApplication
  {
    internal static bool FIsStudioApp;

    public static bool IsStudioApp()
    {
      return FIsStudioApp;
    }

    public static void SetIsStudioApp(bool Value)
    {
      FIsStudioApp = Value;
    }
  }
}
