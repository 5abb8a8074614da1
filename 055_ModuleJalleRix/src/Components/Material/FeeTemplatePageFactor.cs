/*
 * Extension method on the Unity container that builds the material price-adjustment view model,
 * wraps its view in an EditPanel with apply and close commands, and shows it as a fixed 500×400
 * window centered on screen before returning the panel.
 */
using Prism.Modularity;
using Unity;
using AlriVik.Frame.ViewModel;
using AlriVik.Frame;
using AlriVik.Frame.EditForm;
using System.Windows;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.Material
{
    public static class FeeTemplatePageFactor
    {
        public static IDialog ShowAdjustPricePage(this IUnityContainer Container)
        {
            // Resolves the view model through the factory, registering the page view against it
            // and calling Combin, so that VmFactor.View is available for the panel below.
            MaterialAdjustPricePageViewModel viewModel = Container.Factor<PageViewModelFactory, MaterialAdjustPricePageViewModel>(a =>
            {
                a.Register<MaterialAdjustPricePage, MaterialAdjustPricePageViewModel>();
                a.Combin();
            });

            //创建一个容器
            var form = new EditPanel(viewModel.VmFactor.View)
            {
                Caption = "选择工程性质"
            };

            form.CreateRCmd("应用", dia =>
            {
                dia.Close();
            });
            form.CreateRCmd("关闭", dia =>
            {
                dia.Close();
            });
            form.ToForm(500, 400, ResizeMode.NoResize, WindowStartupLocation.CenterScreen)
                .ShowDialog();

            form.DataContext = viewModel;


            return form;

        }
    }
}
