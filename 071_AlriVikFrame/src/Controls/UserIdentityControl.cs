/*
 * A UserControl that implements IIdentity through a string Identity dependency property, which is
 * registered with UserControl as owner type and defaults to an empty string.
 */
using System.Windows;
using System.Windows.Controls;

namespace AlriVik.Frame.Controls
{
    /// <summary>
    /// self Identity Control
    /// </summary>

    public class UserIdentityControl : UserControl, IIdentity
    {
        public static readonly DependencyProperty IdentityProperty =
            DependencyProperty.Register("Identity", typeof(string), typeof(UserControl), new PropertyMetadata(""));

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
    }

}
