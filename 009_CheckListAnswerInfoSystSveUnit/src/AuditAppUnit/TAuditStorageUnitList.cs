using System.Collections.Generic;
using Borland.Delphi;

namespace AuditAppUnit
{
    /// <summary>
    /// The storage units the application holds: the open document (the active one) and any read for a job of its own
    /// (an exclusive storage). Deleting a unit closes its file.
    /// </summary>
    [TUnitName("AuditAppUnit")]
    public class TAuditStorageUnitList
    {
        readonly List<AuditStorageUnit.TAuditStorageUnit> FItems = new List<AuditStorageUnit.TAuditStorageUnit>();

        /// <summary>The open document; nil while none is open.</summary>
        public AuditStorageUnit.TAuditStorageUnit Active { get; private set; }

        public int Count
        {
            get { return FItems.Count; }
        }

        public AuditStorageUnit.TAuditStorageUnit get_Items(int Index)
        {
            return FItems[Index];
        }

        public void Add(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, bool MakeActive)
        {
            FItems.Add(AuditStorageUnit);
            if (MakeActive)
                Active = AuditStorageUnit;
        }

        public void Delete(int Index)
        {
            AuditStorageUnit.TAuditStorageUnit Item = FItems[Index];
            FItems.RemoveAt(Index);
            if (Item == Active)
                Active = null;
            Item.Free();
        }

        /// <summary>Deletes the unit; nothing when the list does not hold it.</summary>
        public void Delete(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
        {
            int Index = FItems.IndexOf(AuditStorageUnit);
            if (Index >= 0)
                Delete(Index);
        }
    }
}
