namespace WeltaTix.Interface
{
  /// <summary>
  /// The info panel's model as InfoViewService holds it (InfoViewModel implements it): what is shown
  /// follows the item made active in the navigation panel.
  /// </summary>
  public interface IInfoView
  {
    void ShowAttachedFiles(MvModelUnit.TMd Item);
  }
}
