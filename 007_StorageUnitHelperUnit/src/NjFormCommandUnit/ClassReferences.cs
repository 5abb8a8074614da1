/*
 * Declares a static field on a nested class of TNjFormCommand, typed by that nested class itself.
 */
namespace NjFormCommandUnit
{
  public partial class TNjFormCommand
  {
    public partial class TNjFormCommandMeta
    {
      public static TNjFormCommandMeta NjFormCommandMeta;
    }
  }
}
