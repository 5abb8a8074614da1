/*
 * Adds nothing to the base view model but makes it instantiable.
 */
using Unity;

namespace AlriVik.Frame.ViewModel
{
    /// <summary>
    /// 页面视图模型
    /// </summary>
    public class PageViewModel : AViewModel
    {
        public PageViewModel(IUnityContainer Container) : base(Container)
        {
        }
    }
}
