/*
 * Declares the collect-type toolbar named 地区类别划分索引, with a fixed name and a search tip; it adds no
 * commands of its own.
 */
using Prism.Mvvm;
using ZALRIZA.AppBase.DataView;
using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Manual
{
    /// <summary>
    /// 地区类别划分索引工具条
    /// </summary>
    [ToolBar(Operations.Collect)]
    public class ToolBarManualAre: ViewModelToolBar
    {
        public override string Name { get => "地区类别划分索引"; set => base.Name = value; }
        public ToolBarManualAre(Unity.IUnityContainer Container) : base(Container)
        {
            this.SearchTip = "请输入";
        }
    }
}
