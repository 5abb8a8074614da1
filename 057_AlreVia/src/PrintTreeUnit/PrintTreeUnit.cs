/*
 * Callback types over one TPrintNode: one returns nothing, the other a bool per node.
 */
namespace PrintTreeUnit
{
  [Borland.Delphi.TUnitNameAttribute("PrintTreeUnit")]
  public delegate void TNodeChanged(TPrintNode Node);

  [Borland.Delphi.TUnitNameAttribute("PrintTreeUnit")]
  public delegate bool TNodeFilterFunction(TPrintNode Node);
}
