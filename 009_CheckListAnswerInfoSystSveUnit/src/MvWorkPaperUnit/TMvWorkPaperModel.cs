using System;
using System.Runtime.InteropServices;

namespace MvWorkPaperUnit
{
    /// <summary>The work paper form of a post of the audit programme.</summary>
    [Borland.Delphi.TUnitName("MvWorkPaperUnit")]
    public partial class TMvWorkPaperModel : AuditFormMdUnit.TAuditFormMd
    {
        public TMvWorkPaperModel(MvNavigationTreeUnit.TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>The class reference of TMvWorkPaperModel (its class methods take it as Self).</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class hz : AuditFormMdUnit.TAuditFormMd.MetaClass
        {
            public static readonly hz brn = new hz();

            public hz()
            {
                FInstanceTypeHandle = typeof(TMvWorkPaperModel).TypeHandle;
            }

            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
            {
                return new TMvWorkPaperModel(ItemMd);
            }
        }

        /// <summary>
        /// Whether the post's accounts are income statement accounts (the post is a row of the document's income statement)
        /// or balance sheet accounts.
        /// </summary>
        public static ReTypes.TPostAccountType GetPostAccountType(hz Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PostId)
        {
            AccountRows.TDataRowManager IncomeStatement = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).IncomeStatementDataRowManager;
            return IncomeStatement != null && IncomeStatement.FindRow(PostId) != null ? ReTypes.TPostAccountType.pacIncome : ReTypes.TPostAccountType.pacBalance;
        }
    }
}
