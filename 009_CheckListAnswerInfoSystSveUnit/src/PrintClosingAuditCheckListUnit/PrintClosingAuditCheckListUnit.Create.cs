/*
 * Gives twelve closing audit printouts, the head and eleven checklists, their constructors and a
 * static field each, typed as that printout's class reference. Every constructor passes the report
 * name, storage unit, navigation tree item and form address to its base unchanged and does nothing
 * more, so all setup lives in the base. No field is readonly or set here, so each reads null until
 * a class reference is stored in it.
 */
using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintClosingAuditCheckListUnit
{
    // The constructors of the closing audit printouts and their class references' singletons (no other file holds them).
    public partial class TPrintClosingAuditHead
    {
        /// <summary>
        /// Static, so one value is shared by every head printout; reading it before anything is
        /// stored in it gives null.
        /// </summary>
        public static TPrintClosingAuditHeadClass PrintClosingAuditHeadClassInstance;

        /// <summary>
        /// A change to how the head printout starts belongs in the base constructor or in another
        /// part of this partial class, since this constructor adds nothing.
        /// </summary>
        public TPrintClosingAuditHead(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintAdministrationCACheckList
    {
        /// <summary>
        /// Named after its type with Instance added, as every such field here is.
        /// </summary>
        public static TPrintAdministrationCACheckListClass PrintAdministrationCACheckListClassInstance;

        /// <summary>
        /// The eleven checklist constructors share the head's shape; none depends on another, so
        /// their order here has no effect.
        /// </summary>
        public TPrintAdministrationCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintBookkeepingCACheckList
    {
        public static TPrintBookkeepingCACheckListClass PrintBookkeepingCACheckListClassInstance;

        public TPrintBookkeepingCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintMoneyCACheckList
    {
        public static TPrintMoneyCACheckListClass PrintMoneyCACheckListClassInstance;

        public TPrintMoneyCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintUsingCACheckList
    {
        public static TPrintUsingCACheckListClass PrintUsingCACheckListClassInstance;

        public TPrintUsingCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintEventCACheckList
    {
        public static TPrintEventCACheckListClass PrintEventCACheckListClassInstance;

        public TPrintEventCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintStatementCACheckList
    {
        public static TPrintStatementCACheckListClass PrintStatementCACheckListClassInstance;

        public TPrintStatementCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintEvaluationCACheckList
    {
        /// <summary>
        /// Nothing is checked, so a null or empty argument goes to the base as it is; the same
        /// holds for each constructor here.
        /// </summary>
        public static TPrintEvaluationCACheckListClass PrintEvaluationCACheckListClassInstance;

        public TPrintEvaluationCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintCommunicationCACheckList
    {
        public static TPrintCommunicationCACheckListClass PrintCommunicationCACheckListClassInstance;

        public TPrintCommunicationCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintRelatedCACheckList
    {
        /// <summary>
        /// Like each field here, it is public and not readonly, so its value can be replaced at any
        /// time.
        /// </summary>
        public static TPrintRelatedCACheckListClass PrintRelatedCACheckListClassInstance;

        public TPrintRelatedCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintServiceCACheckList
    {
        public static TPrintServiceCACheckListClass PrintServiceCACheckListClassInstance;

        public TPrintServiceCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }

    public partial class TPrintGoingCACheckList
    {
        /// <summary>
        /// A new checklist printout needs a field and a constructor of this same shape in its own
        /// partial class.
        /// </summary>
        public static TPrintGoingCACheckListClass PrintGoingCACheckListClassInstance;

        public TPrintGoingCACheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
