/*
 * Dialog window that hosts a grid element, a selection element and a toolbar handed in by callers,
 * and closes when its button is clicked.
 */
using DevExpress.Xpf.Core;
using System.Windows;

namespace AlriVik.Frame.Controls
{
    /// <summary>
    /// SearchWindow.xaml 的交互逻辑
    /// </summary>
    public partial class SearchWindow : DXDialogWindow
    {
        public SearchWindow()
        {
            InitializeComponent();
        }
        public void AddGridControl(FrameworkElement FE,FrameworkElement SFE)
        {                        
            // Both elements are required; if either is null, nothing is added.
            if (FE != null&& SFE!=null)
            {
                // An element can have only one logical parent, so each is detached by clearing its
                // current parent's Content before being added to the panels here.
                if(FE.Parent != null || SFE.Parent != null)
                {
                    if (FE.Parent != null)
                        FE.Parent.SetValue(System.Windows.Controls.ContentPresenter.ContentProperty, null);
                    if (SFE.Parent != null)
                        SFE.Parent.SetValue(System.Windows.Controls.ContentPresenter.ContentProperty, null);
                }                
                this.gridstackpenal.Children.Add(FE);
                this.selectgrid.Children.Add(SFE);
            }            
        }
        public void AddToolBarControl(FrameworkElement FE)
        {
            if (FE!=null) 
            {
                // Removing the first existing child before adding means an area that held one
                // toolbar ends with only the new one.
                if(ToolBarArea.Children.Count>0)
                {
                    ToolBarArea.Children.Remove(ToolBarArea.Children[0]);
                }
                ToolBarArea.Children.Add(FE);
            }
        }

   
        private void SimpleButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
