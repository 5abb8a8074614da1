/*
 * Base for the resource flyouts: construction adds a new FlyoutControlEx to the Grid holding the
 * shell's flyout and records the item in a static list, and Show sizes, fills, places and opens
 * it. Closing is cancelled, so an item leaves the grid and the list only through RemCurrent or
 * RemAll, which then call the subclass's Dispose.
 */
using Module.JalleRix.Components.FlyoutConter;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using ZALRIZA.AppBase.FrameCore.Controls;
using AlriVik.Frame;
using ZALRIZA.AppBase.DataView;
using AlriVik.Frame.Common;
using Prism.Mvvm;
using DevExpress.Xpf.Editors.Flyout;
using System.Windows.Controls;
using System.Windows;
using Unity.Injection;
using Grid = System.Windows.Controls.Grid;

namespace Module.JalleRix.Components.Universal.FlyoutConter
{
    public class FlyoutItemBase : BindableBase, IDisposable
    {
        protected IUnityContainer _Container;
        protected Grid GridContainer;
        protected BaseShell Shell { get; set; }

        public string Title { get; set; }
        public FlyoutControlEx Flyout { get; private set; } = new FlyoutControlEx();
        public virtual FrameworkElement RefContent { get; set; }
        /// <summary>
        /// Shared by all items; ColseAllText counts it, so three items give "✕-3".
        /// </summary>
        static List<FlyoutItemBase> items { get; set; } = new List<FlyoutItemBase>();
        static string _ColseAllText;

        public static string ColseAllText
        {
            get => $"✕-{items.Count}";
        }

        public FlyoutItemBase(IUnityContainer container)
        {
            Shell = container.Resolve<BaseShell>();
            // ShellFlyout's parent must be a Grid, or the Add below fails.
            GridContainer = Shell.ShellFlyout.Parent as Grid;
            _Container = container;
            // A zero duration opens and closes the flyout without animation.
            Flyout.AnimationDuration = new Duration(new TimeSpan(0));
            GridContainer.Children.Add(Flyout);
            items.Add(this);
        }

        public void Show(FrameworkElement Target, string id, string name)
        {
            // Runs first, so the subclass sets the size and focus before the settings, content and
            // placement.
            _initFlyout(Target, id);
            Flyout.Settings = new FlyoutSettings();
            Flyout.PlacementTarget = Target;
            // Set before the layout is built, whose first button shows it.
            Title = name;
            // RefContent is read once: the layout shows it under the item's buttons.
            Flyout.Content = LayoutStyle(RefContent);
            FlyoutCFactgor.Placement(Flyout, FlyoutPlacement.Top);
            Flyout.IsOpen = true;
            Flyout.SetStoredValue(true);
            // Cancelling every Closing keeps the flyout open until it is removed, and the handler
            // is added again on each Show.
            Flyout.StaysOpen = true;
            Flyout.Closing += (s, e) =>
            {
                e.Cancel = true;
            };
        }
        protected virtual void _initFlyout(FrameworkElement Target, string id) { }
        protected virtual FrameworkElement LayoutStyle(FrameworkElement _content) => new FlyoutContentLyout() { DataContext = this, Body = { Content = _content } };

        void _Dispose()
        {
            GridContainer.Children.Remove(Flyout);
            items.Remove(this);
            Dispose();
        }

        public void RemCurrent() => _Dispose();
        /// <summary>
        /// Iterates a copy because each RemCurrent removes its item from items.
        /// </summary>
        public void RemAll() => (items.ToList()).ForEach(m =>
        {
            m.RemCurrent();
        });


        public virtual void Dispose() { }
    }
}
