/*
 * Declares a static field on a nested class of TDelphiDelagateCommand, typed by that nested class
 * itself.
 */
namespace DelphiDelegateCommandUnit
{
  public partial class TDelphiDelagateCommand
  {
    public partial class TDelphiDelagateCommandMeta
    {
      public static TDelphiDelagateCommandMeta DelegateCommandMeta;
    }
  }
}
