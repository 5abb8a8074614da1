using AccountRowModelManagerUnit;

namespace AccountRowModelManagerComponentUnit
{
  /// <summary>
  /// The handlers the component holds until InitModelManager hands them on, and its class reference's single instance.
  /// </summary>
  public partial class TAccountRowModelManagerComponent
  {
    internal TOnGetSummationObj FOnGetSummationObj;
    internal TOnRowManagerCreated FOnRowManagerCreated;
    internal TOnVisualRowManagerCreated FOnVisualRowManagerCreated;
    internal TGetTemplatePathsEvent FOnGetTemplatePaths;
    internal TGetCashFlowAccountListEvent FOnGetCashFlowAccountList;

    public partial class ic
    {
      public static ic xy;
    }
  }
}
