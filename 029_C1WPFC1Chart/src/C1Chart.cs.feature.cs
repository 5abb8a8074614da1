/*
 * Exposes the chart's interactive actions as a lazily created collection and refreshes the
 * viewport trackball whenever that collection changes.
 */
using System.Collections.Specialized;
using System.ComponentModel;

namespace C1.WPF.C1Chart
{
    partial class C1Chart
    {
        #region Fields

        private ActionCollection _actions;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets a collection of interactive actions attached to this chart.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ActionCollection Actions
        {
            get
            {
                // Created on first access; the CollectionChanged subscription is made together
                // with creation, so it is attached once.
                if (_actions == null)
                {
                    _actions = new ActionCollection(this);
                    _actions.CollectionChanged += new NotifyCollectionChangedEventHandler(_actions_CollectionChanged);
                }
                return _actions;
            }
        }

        #endregion

        #region Methods


        void _actions_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The trackball is refreshed only when a view with a viewport exists.
            if (View != null && View.Viewport != null)
                View.Viewport.UpdateTrackball();
        }
        #endregion Methods
    }
}
