/*
 * A view model for the receipt window. At construction it copies the receipt fields from an
 * XbrlDlgViewModel into its own properties and joins the two header halves into ReportCaption.
 * PreviewCommand prints the receipt report, passing this view model and the storage unit. The
 * properties are auto-properties without change notification, so what the view shows is fixed once
 * FillData has run. The close plumbing works the same way as in the errors view model: the return
 * value is stored, then CloseRequest is raised.
 */
using System;
using System.Windows.Input;
using BaseAppStorageUnit;
using CompDataUnit;
using Cyvevia.System;
using WeltaTix.Commands;
using WeltaTix.Reports;
using WeltaTix.ViewModel;
using CyveviaSystemTypes;

namespace WeltaTix.Dialogs.XbrlDialogs
{
    public partial class XbrlReceiptViewModel : ViewModelBase
    {
        private Func<bool> canBeClosed;
        private Action performOnClose;
        private object returnedOnClose;
        private XbrlDlgViewModel _model;

        #region Properties
            /// <summary>
            /// The caption is built only when both halves are non-empty. For example, "A" and "B"
            /// give "A B". If either half is null or empty, the result is "".
            /// </summary>
            public string ReportCaption
            {
                get
                {
                    if (!string.IsNullOrEmpty(ReceiptHeaderFirstHalf) && !string.IsNullOrEmpty(ReceiptHeaderSecondHalf))
                    {
                        return ReceiptHeaderFirstHalf  + " " + ReceiptHeaderSecondHalf;
                    }
                    else
                    {
                        return "";
                    }
                }
                
            }
            public string CompanyName { get; set; }
            public string SSN { get; set; }
            public string StartDate { get; set; }
            public string EndDate { get; set; }
            public string Submitter { get; set; }
            public string SubmitTime { get; set; }
            public string EmailOfSignatory { get; set; }
            public string ReceiptHeaderFirstHalf { get; set; }
            public string ReceiptHeaderSecondHalf { get; set; }
            public string BodyText { get; set; }
            /// <summary>
            /// Kept so that PreviewExecute can hand the same storage unit to the report.
            /// </summary>
            public TBaseAppStorageUnit BaseAppStorageUnit { get; private set; }

            public Func<bool> CanBeClosed
            {
                get { return canBeClosed; }
                set
                {
                    canBeClosed = value;
                }
            }
            public Action PerformOnClose
            {
                get { return performOnClose; }
                set { performOnClose = value; }
            }
            public object ReturnedOnClose
            {
                get { return returnedOnClose; }
                set { returnedOnClose = value; }
            }
            public void CloseAndReturnValue(object returnValue)
            {
                returnedOnClose = returnValue;
                if (CloseRequest != null)
                {
                    CloseRequest(this, new EventArgs());
                }
            }

            public event EventHandler CloseRequest;
            public ICommand CloseCommand { get; private set; }
            public ICommand PreviewCommand { get; private set; }
        #endregion
        /// <summary>
        /// The model must be stored before FillData reads it. A null model makes FillData throw a
        /// NullReferenceException.
        /// </summary>
        public XbrlReceiptViewModel(TBaseAppStorageUnit baseAppStorageUnit, XbrlDlgViewModel model)
        {
            this.BaseAppStorageUnit = baseAppStorageUnit;
            PreviewCommand = new DelegateCommand(PreviewExecute);
            _model = model;
            FillData();
        }

        /// <summary>
        /// This is a one-time snapshot, so later changes to the model do not reach this view model.
        /// </summary>
        private void FillData()
        {
            CompanyName = _model.CompanyName;
            ReceiptHeaderFirstHalf = _model.ReceiptHeaderFirstHalf;
            ReceiptHeaderSecondHalf = _model.ReceiptHeaderSecondHalf;
            BodyText = _model.BodyText;
            SSN = _model.SSN;
            StartDate = _model.StartDate;
            EndDate = _model.EndDate;
            Submitter = _model.Submitter;
            SubmitTime = _model.SubmitTime;
        }

        private void CloseExecute()
        {
            CloseAndReturnValue(null);
        }
        private void PreviewExecute()
        {
            // Passes this view model itself to the report, together with the storage unit given to
            // the constructor and a default TReportBehaviour.
            XbrlReceiptReport.Print(this.BaseAppStorageUnit, this, default(TReportBehaviour), true, 1);
        }
    }
}
