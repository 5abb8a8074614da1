using System.Collections.Generic;

namespace RendableReportUnit
{
    public abstract partial class TRendableReport
    {
        /// <summary>The files attached to what the report prints, which an export adds after it; nil: none.</summary>
        public virtual List<ReportTypesUnit.IAttachment> GetAttachedFiles()
        {
            return null;
        }

        /// <summary>The report's place in an exported PDF: the bookmarks above its pages, outermost first.</summary>
        public virtual List<string> OutlinePath
        {
            get { return new List<string>(); }
        }
    }
}
