/*
 * Extension that turns a stored report definition into the EReport subclass matching its data
 * source. It first makes sure the definition carries a property bag with default report and
 * data-source entries. It then fixes the data-source dropdown to list SourceItem values by Code.
 * An explicit source argument wins; otherwise the stored DataSourceName value is used. A read
 * failure or an unmatched value yields a plain EReport with no source.
 */
using Module.ReportXlsx.Common.Data;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Report;

namespace Module.ReportXlsx.Common
{
    public static class EReportFactor
    {
        /// <summary>
        /// 绑定工厂
        /// </summary>
        /// <param name="rb"></param>
        /// <param name="source"></param>
        /// <returns></returns>
        public static EReport Factor(this ReportAModel rb, SourceItem source = SourceItem.None)
        {
            EReport r = null;
            PropertyBag PropertyBag = rb.PropBag<PropertyBag>();
            // A definition without a bag gets one with default entries, stored back so later reads
            // of the definition see it.
            if (PropertyBag == null)
            {
                PropertyBag = new PropertyBag();
                PropertyBag.AttachProjectX(); //报表附加默认属性
                PropertyBag.AttachDataSourceName(); //附加属性从类型切换代码集-默认类型0
                rb.SetPropBag(PropertyBag);
            }

            PropertyMetaDrowDown PropertyMetaDrow = PropertyBag?.Get<PropertyMetaDrowDown>(AdvancePropertyBag.DataSourceName.ToString());
            // Reapplied on every call, so the dropdown lists SourceItem members keyed by Code and
            // an empty value becomes None.
            if (PropertyMetaDrow != null)
            {
                PropertyMetaDrow.Value.TypeMeta = typeof(SourceItem).FullName;
                PropertyMetaDrow.SourceObjName = typeof(SourceItem).FullName;
                PropertyMetaDrow.ValueMember = "Code";
                if (PropertyMetaDrow.Value.Value == null) PropertyMetaDrow.Value.Value = SourceItem.None;
            }

            try
            {
                // Passing None means the stored choice is used. If reading it as a SourceItem
                // throws, the catch falls back to None.
                source = source == SourceItem.None ? PropertyBag.GetValue<SourceItem>(AdvancePropertyBag.DataSourceName) : source;
            }
            catch
            {
                source = SourceItem.None;
            }

            switch (source)
            {
                case SourceItem.RcjManual:
                    r = new SourceRcjManual(rb);
                    break;

                case SourceItem.FEE_Fee:
                    r = new SourceFee(rb);
                    break;

                case SourceItem.RcjDayWork:
                    r = new SourceRcjDayWork(rb);
                    break;

                case SourceItem.RcjMaterial:
                    r = new SourceRcjMaterial(rb);
                    break;

                case SourceItem.SourceAssort:
                    r = new SourceAssort(rb);
                    break;

                case SourceItem.SourceAssortDetail:
                    r = new SourceAssortDetail(rb);
                    break;

                case SourceItem.InvFeeFormula:
                    r = new SourceInvFeeFormula(rb);
                    break;

                case SourceItem.InvGroup:
                    // InvGroup is served by the flattened-child variant.
                    r = new SourceInvGroupFlattenChild(rb);
                    break;

                case SourceItem.RcjMachine:
                    r = new SourceRcjMachine(rb);
                    break;

                case SourceItem.SourceRcjAmount:
                    r = new SourceRcjAmount(rb);
                    break;

                case SourceItem.SourceDFS:
                    r = new SourceDFS(rb);
                    break;

                case SourceItem.SourceSemiFormula:
                    r = new SourceSemiFormula(rb);
                    break;

                case SourceItem.InvLumpContract:
                    r = new SourceLumpContract(rb);
                    break;

                default:
                    // None and every unmatched value get the base report, whose GetDataSource
                    // returns null.
                    r = new EReport(SourceItem.None, rb);
                    break;
            }

            return r;
        }
    }
}
