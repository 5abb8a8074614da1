/*
 * Declares a static field that holds the Delphi command meta reference.
 */
namespace DelphiCommandUnit
{
  public abstract partial class TDelphiCommand
  {
    public partial class TDelphiCommandMeta
    {
      public static TDelphiCommandMeta DelphiCommandMeta;
    }
  }
}
