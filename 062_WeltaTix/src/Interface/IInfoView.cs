namespace WeltaTix.Interface
{
  /// <summary>
  /// The info panel's model as InfoViewService holds it (InfoViewModel implements it).
  /// </summary>
  public interface IInfoView
  {
  }
}
