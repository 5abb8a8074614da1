using DocumentValidationRecordStreamUnit;

namespace ErrorRegistrationUnit
{
    /// <summary>
    /// One registered error of a document: its key, the form it belongs to, its kind, its texts and what opens the
    /// place to mend it.
    /// </summary>
    [Borland.Delphi.TUnitName("ErrorRegistrationUnit")]
    public class TErrorInfo
    {
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal string FGuid;
        internal string FFormId;
        internal TValidationControlType FControlType;
        internal string FErrorText;
        internal string FExplanationText;
        internal TExecuteMvForm FExecute;

        public TErrorInfo(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Guid, string FormId, TValidationControlType ControlType, string ErrorText, string ExplanationText, TExecuteMvForm Execute)
        {
            FAppStorageUnit = AppStorageUnit;
            FGuid = Guid;
            FFormId = FormId;
            FControlType = ControlType;
            FErrorText = ErrorText;
            FExplanationText = ExplanationText;
            FExecute = Execute;
        }

        public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit { get { return FAppStorageUnit; } }

        public string Guid { get { return FGuid; } }

        public string FormId { get { return FFormId; } }

        public TValidationControlType ControlType { get { return FControlType; } }

        public string ErrorText { get { return FErrorText; } }

        public string ExplanationText { get { return FExplanationText; } }

        /// <summary>Opens the form where the error is mended.</summary>
        public void Execute()
        {
            if (FExecute != null)
                FExecute.Execute(FAppStorageUnit);
        }
    }
}
