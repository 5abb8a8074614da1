using System;

namespace AuditAppUnit
{
    /// <summary>
    /// The application object's state as the units and the start read it: the set of application
    /// states, whether the program runs as an out-of-process server, the open document (storage
    /// unit) and whether the start page is shown instead of it.
    /// </summary>
    public abstract partial class TAuditApp : IDisposable
    {
        internal readonly TAuditStorageUnitList FAuditStorageUnitList = new TAuditStorageUnitList();

        /// <summary>The storage units the application holds (the open document among them).</summary>
        public TAuditStorageUnitList AuditStorageUnitList
        {
            get { return FAuditStorageUnitList; }
        }

        /// <summary>The open document; nil while none is open.</summary>
        public AuditStorageUnit.TAuditStorageUnit ActiveStorageUnit
        {
            get { return FAuditStorageUnitList.Active; }
        }

        /// <summary>The open document; a new, empty one is made and opened when none is.</summary>
        public AuditStorageUnit.TAuditStorageUnit ForceActiveStorageUnit
        {
            get
            {
                if (FAuditStorageUnitList.Active == null)
                    FAuditStorageUnitList.Add(new AuditStorageUnit.TAuditStorageUnit(), true);
                return FAuditStorageUnitList.Active;
            }
        }

        /// <summary>Whether the main form shows the start page (kept by the main form).</summary>
        public bool ShowStartPage
        {
            get { return Units.AuditAppUnit.NewMainForm != null && Units.AuditAppUnit.NewMainForm.ShowStartPage; }
            set
            {
                if (Units.AuditAppUnit.NewMainForm != null)
                    Units.AuditAppUnit.NewMainForm.ShowStartPage = value;
            }
        }

        public TAppStatusSet AppStatusSet { get; set; }

        public bool OutOfProcServer { get; set; }

        public virtual void Dispose()
        {
            for (int i = FAuditStorageUnitList.Count - 1; i >= 0; i--)
                FAuditStorageUnitList.Delete(i);
        }

        public void Free()
        {
            Dispose();
        }
    }
}
