/*
 * Makes a ScrollViewer follow the scroll offsets of another ScrollViewer named by SourceName, and
 * hides its own scroll bars while following. Hooking up waits until the templated parent has
 * loaded, because only then is the source looked up by name. Detaching restores the bar settings
 * and unhooks the source.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.Classes {
    public class SyncScrollingBehavior : System.Windows.Interactivity.Behavior<ScrollViewer> {
        public string SourceName {
            get { return (string)GetValue(SourceNameProperty); }
            set { SetValue(SourceNameProperty, value); }
        }

        public ScrollViewer Source {
            get;
            private set;
        }

        public  static readonly DependencyProperty SourceNameProperty = 
            DependencyProperty.Register("SourceName", typeof(string), typeof(SyncScrollingBehavior), new PropertyMetadata(string.Empty));

        protected override void OnAttached()
        {
            base.OnAttached();
            // Without a templated parent nothing is hooked, and the behavior stays inert.
            if (AssociatedObject.TemplatedParent == null) return;
            ((FrameworkElement)AssociatedObject.TemplatedParent).Loaded += SyncScrollingBehavior_Loaded;
        }

        private void SyncScrollingBehavior_Loaded(object sender, RoutedEventArgs e)
        {
            ((FrameworkElement)AssociatedObject.TemplatedParent).Loaded -= SyncScrollingBehavior_Loaded;
            Source = AssociatedObject.FindName(SourceName) as ScrollViewer;
            // If no ScrollViewer with that name is found, the viewer keeps its bars and does not
            // follow anything.
            if (Source == null) return;
            AssociatedObject.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
            AssociatedObject.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            Source.ScrollChanged += AssociatedObject_ScrollChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            // If no source was ever found, nothing was changed and there is nothing to undo.
            if (Source == null) return;
            AssociatedObject.ClearValue(ScrollViewer.VerticalScrollBarVisibilityProperty);
            AssociatedObject.ClearValue(ScrollViewer.HorizontalScrollBarVisibilityProperty);
            Source.ScrollChanged -= AssociatedObject_ScrollChanged;

        }

        /// <summary>
        /// The source's offsets are applied only when they fit within this viewer's scrollable
        /// range. For example, with an extent of 500 and a viewport of 200 the limit is 300, so a
        /// source offset of 350 is not applied and this viewer stays where it was.
        /// </summary>
        private void AssociatedObject_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var horizontalOffset = e.HorizontalOffset;
            if (horizontalOffset <= AssociatedObject.ExtentWidth - AssociatedObject.ViewportWidth)
                AssociatedObject.ScrollToHorizontalOffset(horizontalOffset);

            var verticalOffset = e.VerticalOffset;
            if (verticalOffset <= AssociatedObject.ExtentHeight - AssociatedObject.ViewportHeight)
                AssociatedObject.ScrollToVerticalOffset(verticalOffset);
        }

    }
}
