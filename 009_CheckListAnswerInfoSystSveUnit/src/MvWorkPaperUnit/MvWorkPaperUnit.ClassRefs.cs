using System;
using System.Runtime.InteropServices;

namespace MvWorkPaperUnit
{
    internal partial class TExtraStepsObj
    {
        /// <summary>The class reference of TExtraStepsObj (its class methods take it as Self).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTExtraStepsObj : Borland.Delphi.TMetaClass
        {
            public static readonly MetaTExtraStepsObj Instance = new MetaTExtraStepsObj();

            public MetaTExtraStepsObj() : base(typeof(TExtraStepsObj).TypeHandle)
            {
            }
        }
    }

    public partial class TMvWorkPaperRow
    {
        /// <summary>The class reference of TMvWorkPaperRow (its class methods take it as Self).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class MetaTMvWorkPaperRow : Borland.Delphi.TMetaClass
        {
            public static readonly MetaTMvWorkPaperRow Instance = new MetaTMvWorkPaperRow();

            public MetaTMvWorkPaperRow() : base(typeof(TMvWorkPaperRow).TypeHandle)
            {
            }
        }
    }
}
