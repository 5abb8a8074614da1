/*
 * Toolbar view model that also serves as a data-view component: it reaches the data core through
 * the Frame it is given, can report whether a row is focused, and always reports its name as
 * "TreeToolBar".
 */
using Unity;
using DevExpress.Xpf.Bars;
using Prism.Commands;
using Prism.Mvvm;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;

namespace ZALRIZA.AppBase.DataView
{
    public class DataBar : ViewModelToolBar, IDataViewComponent
    {
        public FrameViewCore Frame { get; set; }

        /// <summary>
        /// Reads through Frame, so Frame must be assigned before this is used or a
        /// NullReferenceException follows.
        /// </summary>
        public DbDataCore DataView => Frame.DataView;

        /// <summary>
        /// Computed on each read, so bindings only refresh when FocusedRowChanged raises the
        /// notification.
        /// </summary>
        protected bool FocusedRowNotNull => Frame.FocusedRow != null;

        protected void FocusedRowChanged() => RaisePropertyChanged(nameof(FocusedRowNotNull));

        public override string Name { get => "TreeToolBar"; set => base.Name = value; }

        public DataBar(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
        }

        #region 实现IDataViewComponent接口
        /// <summary>
        /// Explicit interface member that forwards to the base class's _args storage.
        /// </summary>
        object[] IDataViewComponent._args { get => base._args; set => base._args = value; }
        public T GetComponent<T>() => IDataViewComponentEx.GetComponent<T>(this);
        #endregion
    }
}
