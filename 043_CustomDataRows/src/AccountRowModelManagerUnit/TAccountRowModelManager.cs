/*
 * Holds the five handlers the host hands this model manager, each as a plain field behind a
 * get_/set_ pair. Setting a handler replaces the one before it, and null clears it.
 * FindTemplateFile reads FOnGetTemplatePaths directly and returns "" while it is null, so template
 * lookup depends on the host setting it first.
 */
using Borland.Delphi;
using TorvaVio;

namespace AccountRowModelManagerUnit
{
    /// <summary>
    /// The account row managers' model manager. It keeps the handlers the host hands it through
    /// TAccountRowModelManagerComponent.InitModelManager, for the row managers it makes.
    /// </summary>
    [TUnitName("AccountRowModelManagerUnit")]
    public partial class TAccountRowModelManager : TMEPModelManager
    {
        /// <summary>
        /// Internal, so the class's other partial files can read these fields directly instead of
        /// going through the accessors.
        /// </summary>
        internal TOnGetSummationObj FOnGetSummationObj;
        internal TOnRowManagerCreated FOnRowManagerCreated;
        internal TOnVisualRowManagerCreated FOnVisualRowManagerCreated;
        internal TGetTemplatePathsEvent FOnGetTemplatePaths;
        internal TGetCashFlowAccountListEvent FOnGetCashFlowAccountList;

        /// <summary>
        /// Each accessor pair only stores or returns the delegate as it is; neither checks it nor
        /// calls it.
        /// </summary>
        public TOnGetSummationObj get_OnGetSummationObj() { return FOnGetSummationObj; }
        public void set_OnGetSummationObj(TOnGetSummationObj Value) { FOnGetSummationObj = Value; }

        public TOnRowManagerCreated get_OnRowManagerCreated() { return FOnRowManagerCreated; }
        public void set_OnRowManagerCreated(TOnRowManagerCreated Value) { FOnRowManagerCreated = Value; }

        public TOnVisualRowManagerCreated get_OnVisualRowManagerCreated() { return FOnVisualRowManagerCreated; }
        public void set_OnVisualRowManagerCreated(TOnVisualRowManagerCreated Value) { FOnVisualRowManagerCreated = Value; }

        public TGetTemplatePathsEvent get_OnGetTemplatePaths() { return FOnGetTemplatePaths; }
        public void set_OnGetTemplatePaths(TGetTemplatePathsEvent Value) { FOnGetTemplatePaths = Value; }

        public TGetCashFlowAccountListEvent get_OnGetCashFlowAccountList() { return FOnGetCashFlowAccountList; }
        public void set_OnGetCashFlowAccountList(TGetCashFlowAccountListEvent Value) { FOnGetCashFlowAccountList = Value; }
    }
}
