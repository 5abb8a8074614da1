using System.Collections.Generic;
using DataModelTypes;

namespace CYVEVIAModelUnit
{
    /// <summary>
    /// The views showing a model: a view is added when it gets the model (TMEPView.SetModel) and the model tells them
    /// of its changes.
    /// </summary>
    public partial class TMEPModel
    {
        /// <summary>
        /// The commands a model sends its views: reload every view, or reload the document when the view was left.
        /// </summary>
        public enum TMEPReloadViews
        {
            ReloadAllViews,
            ReloadDocOnDeactivated
        }

        internal readonly List<IMEPModelNotification> FViews = new List<IMEPModelNotification>();

        public void AddView(IMEPModelNotification aView)
        {
            if (!FViews.Contains(aView))
                FViews.Add(aView);
        }

        public void RemoveView(IMEPModelNotification aView)
        {
            FViews.Remove(aView);
        }

        /// <summary>
        /// Tells every view of the model of a command; a view may leave the list while it is told.
        /// </summary>
        public void NotifyViews(int Command, object Value)
        {
            foreach (IMEPModelNotification view in FViews.ToArray())
                view.ModelNotification(this, Command, Value);
        }
    }
}
