/*
 * Flattens the used assorts into one list of detail rows. Each assort adds a header row numbered
 * by its position, followed by its own details.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;

namespace Module.ReportXlsx.Common.Data
{
    public class SourceAssortDetail : SourceAssortBase
    {
        public SourceAssortDetail(ReportAModel rb) : base(SourceItem.SourceAssortDetail, rb)
        {
        }

        public override IEnumerable<object> GetDataSource()
        {
            var res = new List<ProjAssortDetail>();
            var data = GetUsedProjAssort().ToList();
            for (int i = 0; i < data.Count; i++)
            {
                var m = data[i];
                var odr = i + 1;
                // The header copies the assort's Price and LimitPrice into the subtotal columns,
                // so it lines up with its child rows.
                res.Add(new ProjAssortDetail()
                {
                    ODR = odr,
                    Name = m.Name,
                    Unit = m.Unit,
                    SubPrice = m.Price,
                    SubLimitPrice = m.LimitPrice
                });
                var childs = m.Details?.ToList();
                // An assort without details adds only its header row.
                if (childs == null) continue;
                // Children are numbered under the parent, e.g. parent 3 gives 3.1, 3.2 ... 3.10, so
                // the tenth child never reaches the next parent's number.
                childs.ForEach(mm => mm.ODR = $"{odr}.{childs.IndexOf(mm)+1}");
                res.AddRange(childs);
            }
            return res;
        }

        /// <summary>
        /// Columns come from ProjAssortDetail, because every row here, header or child, is of that
        /// type. The Assort back-reference set in the base is named in the call.
        /// </summary>
        public override IEnumerable<FieldEnity> FieldEnitys => typeof(ProjAssortDetail).CreateModelFieldTree(Name, false, nameof(ProjAssortDetail.Assort));

    }
}
