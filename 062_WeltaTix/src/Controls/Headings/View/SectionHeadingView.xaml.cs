/*
 * A user control that shows a section heading, with its text taken from the Text dependency
 * property, which defaults to an empty string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WeltaTix.Controls.Headings.View
{
    /// <summary>
    /// Interaction logic for SectionHeadingView.xaml
    /// </summary>
    public partial class SectionHeadingView : UserControl
    {
        #region -   Construction  -

        public SectionHeadingView()
        {
            InitializeComponent();
        }

        #endregion

        #region -  View Model Binding  -

        #region - Text property

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
            typeof (string), typeof (SectionHeadingView), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Bindings and styles set TextProperty directly without calling this wrapper, so an
        /// override of it would not see those changes.
        /// </summary>
        public virtual string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        #endregion

        #endregion
    }
}
