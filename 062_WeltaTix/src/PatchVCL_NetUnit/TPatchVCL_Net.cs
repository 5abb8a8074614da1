namespace PatchVCL_NetUnit
{
  /// <summary>
  /// Run-time patch of the VCL.NET variant support, run first at start (App.OnStartup). The VCL here is the stand-in in
  /// stubs/Borland, whose variants are plain .NET objects: there is nothing to patch.
  /// </summary>
  public static class TPatchVCL_Net
  {
    public static void PatchVariants()
    {
    }
  }
}
