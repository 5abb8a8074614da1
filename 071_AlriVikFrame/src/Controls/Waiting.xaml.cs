/*
 * Wait indicator serving as an extended splash screen; SetTextToInfo shows text in _Wait, with
 * null shown as empty.
 */
using DevExpress.Xpf.Core;
using AlriVik.Frame.Common;

namespace AlriVik.Frame.Controls
{
    public partial class Waiting : WaitIndicator, IExtendedSplashScreen
    {
        public Waiting()
        {
            InitializeComponent();
        }

        public void SetTextToInfo(string txt)
        {
            this._Wait.Content = txt ?? "";
        }
    }
}
