/*
 * View model for the transport-cost grid under the material grid. It reads rows from the shared
 * RcjMaterialTransportData source and shows only rows whose RCJ_Material_ID matches the parent
 * grid's focused material. It re-filters each time the parent's FocusedRow changes.
 */
namespace Module.JalleRix.Components.Material
{
    using ZALRIZA.AppBase.DataView;
    using ZALRIZA.AppBase.Model;
    using ZALRIZA.AppBase.Model.WandH;
    using AlriVik.Frame;
    using AlriVik.Frame.Common;

    public class MaterialTransportViewModel : FrameGridViewModel<RcjMaterialTransport>
    {

        #region 属性

        /// <summary>
        /// 父视图
        /// </summary>
        public MaterialFrameGrid Parnet { get; set; }

        /// <summary>
        /// Hides the base member with a cast, giving null if the base project is another type.
        /// </summary>
        public ZALRIZA.AppBase.DbCore.DbProject dbProject => base.dbProject as ZALRIZA.AppBase.DbCore.DbProject;
        #endregion

        #region MaterialTransportViewModel

        public MaterialTransportViewModel(MaterialFrameGrid parent) : base(Common.VmUnity.Instance.RcjMaterialTransportData)
        {
            Parnet = parent;
        }

        #endregion

        #region 重写

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // Tells the user that transport costs are calculated only once the material is marked
            // as main material.
            this.IndicatorMessage = "材料勾选主材后，运杂费才会被计算";
            // With no parent or no focused material, only rows whose RCJ_Material_ID is null
            // match.
            this.DataSource.SetItemFilter<RcjMaterialTransport>(m => m.RCJ_Material_ID == Parnet?.FocusedValue?.ID);
            // Needs Parnet set, so the constructor must have received a parent before
            // ComponentInit runs.
            INotifyPropertyChangedEx.Subscribe(Parnet, () => Parnet.FocusedRow, e => this.DataSource.Refresh());
        }


        public override void Dispose()
        {
            base.Dispose();
        }
        #endregion



    }
}
