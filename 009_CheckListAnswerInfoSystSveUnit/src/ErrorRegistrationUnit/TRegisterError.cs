using System.Collections.Generic;
using DocumentValidationRecordStreamUnit;

namespace ErrorRegistrationUnit
{
    /// <summary>
    /// The program's register of a document's errors and warnings (the info panel shows them): each check keys its
    /// entry with its own GUID, so checking again replaces or clears the entry.
    /// </summary>
    [Borland.Delphi.TUnitName("ErrorRegistrationUnit")]
    public partial class TRegisterError
    {
        static TRegisterError FInstance;
        readonly List<TErrorInfo> FErrors = new List<TErrorInfo>();

        public static TRegisterError GetInstance()
        {
            if (FInstance == null)
                FInstance = new TRegisterError();
            return FInstance;
        }

        /// <summary>
        /// Registers the error Guid of the storage unit when IsError (in place of the entry it had), else clears it.
        /// </summary>
        public void UpdateErrorStatus(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Guid, string FormId, bool IsError, TValidationControlType ControlType, string ErrorText, string ExplanationText, TExecuteMvForm Execute)
        {
            int Index = IndexOf(AppStorageUnit, Guid);
            TErrorInfo Info = IsError ? new TErrorInfo(AppStorageUnit, Guid, FormId, ControlType, ErrorText, ExplanationText, Execute) : null;
            if (Index >= 0)
            {
                if (Info != null)
                    FErrors[Index] = Info;
                else
                    FErrors.RemoveAt(Index);
            }
            else if (Info != null)
                FErrors.Add(Info);
        }

        /// <summary>Clears the register (a document was closed or opened).</summary>
        public void RemoveAllErrors()
        {
            FErrors.Clear();
        }

        public int ErrorCount
        {
            get { return FErrors.Count; }
        }

        public TErrorInfo get_Errors(int Index)
        {
            return FErrors[Index];
        }

        int IndexOf(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Guid)
        {
            for (int I = 0; I < FErrors.Count; I++)
                if (FErrors[I].FAppStorageUnit == AppStorageUnit && string.Equals(FErrors[I].FGuid, Guid, System.StringComparison.OrdinalIgnoreCase))
                    return I;
            return -1;
        }
    }
}
