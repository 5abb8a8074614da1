namespace PatchVCL_NetUnit
{
  /// <summary>
  /// Run-time patch of the VCL.NET "IsLibrary" flag for a VCL hosted by a .NET program, run first at start
  /// (App.OnStartup). The VCL stand-in in stubs/Borland has no such flag and nothing reads it: there is nothing to patch.
  /// </summary>
  public static class ReplaceIsLibraryHack
  {
    public static void DoTheHack()
    {
    }
  }
}
