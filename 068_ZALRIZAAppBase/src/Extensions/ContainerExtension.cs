/*
 * Builds a TViewModel through the container's Factor call with a ToolBarInPageViewModelFactory,
 * and sets the factory up inside the lambda by chaining Register, RToolBar for the BAR type and
 * Combin. The two overloads differ in one step. The first passes an optional completion callback
 * to Combin. The second registers the data service type Ds before calling Combin with no callback.
 */
using System;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame;
using AlriVik.Infrastucture.Interface;

namespace ZALRIZA.AppBase.Extensions
{
    public static class ContainerExtension
    {
        public static TViewModel BarInPageFactor<TViewModel, BAR>(this Unity.IUnityContainer Container, Action<TViewModel> doActionCombinComplete = null)
            where BAR : IVBar
            where TViewModel : class, IViewModel
        {
            return Container.Factor<ToolBarInPageViewModelFactory<TViewModel>, TViewModel>(m =>
            {
                m.Register()
                .RToolBar<BAR>()
                .Combin(doActionCombinComplete);

                return;
            });
        }

        public static TViewModel BarInPageFactor<TViewModel, BAR, Ds>(this Unity.IUnityContainer Container)
            where BAR : IVBar
            where TViewModel : class, IViewModel
            where Ds : AlriVik.Frame.Common.IDataService

        {
            return Container.Factor<ToolBarInPageViewModelFactory<TViewModel>, TViewModel>(
                      m =>
                      {
                          m.Register()
                          .RToolBar<BAR>()
                          .RegisterDataService<Ds>()
                          .Combin()
                          ;
                          return;
                      });
        }
    }
}
