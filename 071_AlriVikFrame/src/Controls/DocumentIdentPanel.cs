/*
 * A DocumentPanel with a string Identity dependency property. It binds its Caption to a "Caption"
 * property of its DataContext and can make itself the selected tab of its parent DocumentGroup.
 */
using DevExpress.Xpf.Docking;
using System.Windows;

namespace AlriVik.Frame.Controls
{
    public class DocumentIdentPanel : DocumentPanel, IIdentity
    {
        public static readonly DependencyProperty IdentityProperty =
          DependencyProperty.Register("Identity", typeof(string), typeof(DocumentPanel), new PropertyMetadata(""));

        public DocumentIdentPanel()
        {
            // A later local assignment to Caption replaces this binding.
            SetBinding(CaptionProperty, new System.Windows.Data.Binding("Caption"));
        }

        public string Identity
        {
            get
            {
                return (string)GetValue(IdentityProperty);
            }
            set
            {
                SetValue(IdentityProperty, value);
            }
        }
        /// <summary>
        /// Does nothing when the parent is not a DocumentGroup, for example when the panel has not
        /// been added to one yet.
        /// </summary>
        public void Acitve()
        {
            var Parent = this.Parent as DevExpress.Xpf.Docking.DocumentGroup;
            if (Parent != null)
            {
                Parent.SelectedTabIndex = Parent.Items.IndexOf(this);
            }
        }
    }
}
