/*
 * Binds one signature block (signer, date and position) to three sub-models of Model, each found
 * by an address string. Signing, removing and editing all write through those sub-models, and
 * Refresh then re-raises the bound properties. The three model fields are null until the
 * sub-models exist, so the getters fall back to defaults and the writing paths call AddModels
 * first. With validation switched on, signing looks up the user's initials in the assignment staff
 * grid to find a position. It then checks the password and the permission before anything is
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Borland.Delphi;
using MvModelUnit;

using WeltaTix.Commands;
using WeltaTix.Dialogs.EditSignatureDlg.View;
using WeltaTix.Dialogs.EditSignatureDlg.ViewModel;
using WeltaTix.View.Icons;

namespace WeltaTix.Controls.Panels.ViewModel
{
    public class SignaturePanelVM : WeltaTix.ViewModel.ViewModelBase
    {
        #region Private variables

        /// <summary>
        /// These addresses are looked up again each time in UpdateBindings, AddModels and
        /// RemoveModels.
        /// </summary>
        private string _signId;
        private string _dateId;
        private string _positionId;
        /// <summary>
        /// When true, SignCommandExecute takes the assignment-list path and UpdateSignature
        /// requires a password check.
        /// </summary>
        private bool _validateOnSign;

        private ICommand _signCommand;
        private ICommand _removeSignatureCommand;
        private ICommand _editSignatureCommand;

        private string _caption;
        /// <summary>
        /// Null when the sub-model at _signId does not exist, which is the state after
        /// RemoveModels.
        /// </summary>
        private TStrMd _approvedBySign;
        private TDateMd _approvedByDate;
        private TStrMd _approvedByPosition;

        private CheckStateEnum _checkState = CheckStateEnum.None;
        #endregion

        public SignaturePanelVM(Model.TMdBase modelBase, string caption, string signId, string dateId, string positionId,
            CheckStateEnum checkState, bool validateOnSign = false)
        {
            ModelBase = modelBase;
            _signId = signId;
            _dateId = dateId;
            _positionId = positionId;
            _validateOnSign = validateOnSign;

            Caption = caption;
            CheckState = checkState;

            SignCommand = new DelegateCommand(SignCommandExecute, CanSignCommandExecute);
            RemoveSignatureCommand = new DelegateCommand(RemoveSignatureCommandExecute, CanRemoveSignatureCommandExecute);
            EditSignatureCommand = new DelegateCommand(EditSignatureCommandExecute, CanEditSignatureCommandExecute);

            // Binds to the sub-models that already exist, so a form that was signed earlier shows
            // its signer at once.
            UpdateBindings();
        }

        private void Refresh()
        {
            NotifyPropertyChanged("ApprovedBySign");
            NotifyPropertyChanged("ApprovedByDate");
            NotifyPropertyChanged("ApprovedByPosition");
            // IsSigned is derived from ApprovedBySign, so it has to be re-raised with
            // ApprovedBySign.
            NotifyPropertyChanged("IsSigned");
        }

        private void UpdateBindings()
        {
            // A null lookup result casts to null. That leaves the field null and makes the getters
            // return their defaults.
            _approvedBySign = (TStrMd)Model.GetModelWithAddress(_signId);
            _approvedByDate = (TDateMd)Model.GetModelWithAddress(_dateId);
            _approvedByPosition = (TStrMd)Model.GetModelWithAddress(_positionId);
            Refresh();
        }

        #region Commands

        private void SignCommandExecute()
        {
            // The non-validating path stores an empty position, because GetPositionInitials("")
            // returns string.Empty.
            string userName = App.auditApp.UserName;

            if (!_validateOnSign)
            {
                UpdateSignature(userName, string.Empty, TDateTime.TheDate());
                return;
            }

            AssignmentPerson assignmentPerson;
            // returns true when Signature found in assingment list
            if (AssignmentStaffSignersFromInitials(AuditStorageUnitFromModel, userName, out assignmentPerson))
            {
                UpdateSignature(userName, assignmentPerson.Position, TDateTime.TheDate(), _validateOnSign);
            }
            // returns false if Signature not found in assingment lists 
            else
            {
                // Choosing Yes only queues the assignment form and signs nothing. Choosing No
                // signs with the placeholder position, which GetPositionInitials turns into an
                // empty string.
                var result = MessageBox.Show(AuditAppRes.Properties.Resources.SignatureFrame_FailToFindUsersInAssignmentList, AuditAppRes.Properties.Resources.cQuestion, MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    // opens assignmentlist form when user wants to fillin users
                    var itemMd = MvNavigationTreeUnit.TMvFormItemMd.FindMvForm_FromModelClass(AuditStorageUnitFromModel.GetTreeModel(true), "TMvAssignmentEntryModel");
                    if (itemMd != null)
                    {
                        // The form's address is queued as a command rather than opened here, so it
                        // runs after this handler returns.
                        App.auditApp.EnqueueCommand("ExecuteItemMdCommand", itemMd.GetAddress().GetAsString());
                    }
                }
                else
                {
                    // User was not found in Assignment list but user wants to use name according preferences
                    UpdateSignature(userName, AuditAppRes.Properties.Resources.SignatureFrame_NoPosInAssignment, TDateTime.TheDate(), _validateOnSign);
                    return;
                }
            }
        }


        /// <summary>
        /// Scans the assignment staff grid at a fixed address and returns the first row whose
        /// initials equal the signature exactly, including case. For example, if rows 1 and 3 both
        /// hold "AB", row 1 is returned with FoundInRow set to 1. It returns false with a null
        /// person when the grid is missing or no row matches.
        /// </summary>
        private bool AssignmentStaffSignersFromInitials(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string signature, out AssignmentPerson assignmentPerson)
        {
            assignmentPerson = null;
            // find Node "AssignmentEntry" as General Engagement Data object 
            // under node "Fundamental data" under the first year of current audit year  
            var grid = MvUtilsUnit.TMvUtil.GetGridModel(AppStorageUnit, "/root/years[1]/fundamentaldata/AssignmentEntry/assignmentstaff-model-endless");

            if (grid != null)
            {
                // Because user can have more than one rank in assignmentlist we must search throught whole list to find correct user rank
                // row 0 is FixedRow so mus not be searched
                for (int i = 1; i < grid.ModelCount(); i++)
                {
                    if (signature.Equals(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "initials-edit", i)))
                    {
                        assignmentPerson = new AssignmentPerson();

                        assignmentPerson.Guid = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "guid", i);
                        assignmentPerson.FirstName = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "first-name-edit", i);
                        assignmentPerson.Surname = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "surname-edit", i);
                        assignmentPerson.Perscode = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "perscode-edit", i);
                        assignmentPerson.Sign = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "initials-edit", i);
                        assignmentPerson.Employeeno = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "employeno-edit", i);
                        assignmentPerson.Position = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "value-position-strcombo", i);
                        assignmentPerson.Tariff = MvUtilsUnit.TMvUtil.GetGridCellFloatValue(grid, "tariff-floatedit", i);
                        assignmentPerson.Password = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "password", i);
                        assignmentPerson.FoundInRow = i;
                        return true;
                    }
                }
            }
            return false;
        }


        private bool CanSignCommandExecute()
        {
            // Signing is allowed whenever the panel is not locked, so re-signing overwrites an
            // existing signature.
            return !IsLocked;
        }

        private bool CanRemoveSignatureCommandExecute()
        {
            return IsSigned && !IsLocked;
        }

        private void RemoveSignatureCommandExecute()
        {
            // RemoveModels rebinds afterwards, so the panel shows empty fields and IsSigned
            // becomes false.
            RemoveModels();
        }

        /// <summary>
        /// Edits fresh copies so that cancelling leaves the form untouched. The copies are
        /// prefilled with the stored signer and date, or with the current user name and
        /// TDateTime.TheDate() when unsigned. The position is not edited and keeps its stored
        /// value.
        /// </summary>
        private void EditSignatureCommandExecute()
        {
            var dlg = new EditSignatureDlgWindow();
            var userName = new TStrMd();
            var date = new TDateMd();
            if (IsSigned)
            {
                userName.Value = _approvedBySign.Value;
                date.Value = _approvedByDate.Value;
            }
            else
            {
                userName.Value = App.auditApp.UserName;
                date.Value = TDateTime.TheDate();
            }
            dlg.DataContext = new EditSignatureDlgViewModel(userName, date);

            var result = dlg.ShowDialog();
            // ShowDialog returns bool?, and only an explicit true (OK) applies the edits.
            if (result.HasValue && result.Value)
            {
                // Creates any missing sub-models before writing, because the fields may still be
                // null.
                AddModels();

                _approvedBySign.Value = userName.Value;
                _approvedByDate.Value = date.Value;
                Refresh();
            }
        }

        private bool CanEditSignatureCommandExecute()
        {
            // Editing stays enabled even when the panel is locked.
            return true;
        }
        #endregion

        #region Properties

        #region Commands
        public ICommand SignCommand
        {
            get { return _signCommand; }
            set { _signCommand = value; }
        }

        public ICommand RemoveSignatureCommand
        {
            get { return _removeSignatureCommand; }
            set { _removeSignatureCommand = value; }
        }

        public ICommand EditSignatureCommand
        {
            get { return _editSignatureCommand; }
            set { _editSignatureCommand = value; }
        }
        #endregion

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                NotifyPropertyChanged("Caption");
            }
        }

        public string ApprovedBySign
        {
            get { return _approvedBySign != null ? _approvedBySign.Value : ""; }
            set
            {
                // Assumes the sub-model exists; Sign guarantees this by calling AddModels first.
                _approvedBySign.Value = value;
                NotifyPropertyChanged("ApprovedBySign");
            }
        }

        public TDateTime ApprovedByDate
        {
            get { return _approvedByDate != null ? _approvedByDate.Value : TDateTime.MinValue(); }
            set
            {
                _approvedByDate.Value = value;
                NotifyPropertyChanged("ApprovedByDate");
            }
        }

        public string ApprovedByPosition
        {
            // Returns "" both when the sub-model is missing and when its value is null or empty.
            get { return _approvedByPosition != null && !string.IsNullOrEmpty(_approvedByPosition.Value) ? _approvedByPosition.Value : ""; }
            set
            {
                _approvedByPosition.Value = value;
                NotifyPropertyChanged("ApprovedByPosition");
            }
        }

        public CheckStateEnum CheckState
        {
            get { return _checkState; }
            set
            {
                _checkState = value;
                NotifyPropertyChanged("CheckState");
            }
        }

        public bool IsSigned
        {
            // Depends only on the signer text, so a stored date without a signer still counts as
            // unsigned.
            get { return !String.IsNullOrEmpty(ApprovedBySign); }
        }

        #endregion

        /// <summary>
        /// For each of the three addresses, reuses the existing sub-model or adds a new one with an
        /// empty value, then points the matching field at it.
        /// </summary>
        private void AddModels()
        {
            var approvedBySignModel = Model.GetModelWithAddress(_signId);
            if (approvedBySignModel == null)
            {
                _approvedBySign = (TStrMd)Model.AddModel(new TStrMd(_signId, string.Empty), true);
            }
            else
            {
                _approvedBySign = (TStrMd)approvedBySignModel;
            }
            var approvedByDateModel = Model.GetModelWithAddress(_dateId);
            if (approvedByDateModel == null)
            {
                _approvedByDate = (TDateMd)Model.AddModel(new TDateMd(_dateId, string.Empty), true);
            }
            else
            {
                _approvedByDate = (TDateMd)approvedByDateModel;
            }
            var approvedByPositionModel = Model.GetModelWithAddress(_positionId);
            if (approvedByPositionModel == null)
            {
                _approvedByPosition = (TStrMd)Model.AddModel(new TStrMd(_positionId, string.Empty), true);
            }
            else
            {
                _approvedByPosition = (TStrMd)approvedByPositionModel;
            }
        }

        /// <summary>
        /// Deletes whichever of the three sub-models exist, then rebinds. That leaves the fields
        /// null and raises the notifications.
        /// </summary>
        private void RemoveModels()
        {
            var approvedBySignModel = Model.GetModelWithAddress(_signId);
            if (approvedBySignModel != null)
            {
                 Model.RemoveModel(approvedBySignModel);
            }
            var approvedByDateModel = Model.GetModelWithAddress(_dateId);
            if (approvedByDateModel != null)
            {
                Model.RemoveModel(approvedByDateModel);
            }
            var approvedByPositionModel = Model.GetModelWithAddress(_positionId);
            if (approvedByPositionModel != null)
            {
                Model.RemoveModel(approvedByPositionModel);
            }

            UpdateBindings();
        }

        /// <summary>
        /// With validation, the password must pass. When Model is a TAuditFormMd, the user must
        /// also be allowed to set status on its ItemMd, and a denial shows a message. When
        /// validation is on and the password check fails, nothing is stored. Without validation the
        /// signature is stored directly.
        /// </summary>
        private void UpdateSignature(string userName, string position, TDateTime date, bool validateOnSign = false)
        {
            bool passwordOk = false;
            // Checks if password is correct
            if (validateOnSign && AuditStorageUnitFromModel.UserControlHandler.ValidatePassword(userName))
            {
                passwordOk = true;
                if (this.Model is AuditFormMdUnit.TAuditFormMd)
                {
                    var values = new List<MvNavigationTreeUnit.TItemMd> { ((AuditFormMdUnit.TAuditFormMd)Model).ItemMd };
                    passwordOk = AuditStorageUnitFromModel.UserControlHandler.UserIsAllowedToSetStatusOnNodes(userName, values);
                    if (!passwordOk)
                        AuditStorageUnitFromModel.UserControlHandler.ShowNotAllowedToSetStatusOnSharedFile();
                }
                if (passwordOk)
                {
                    // Stores only the parenthesized part of the position, for example "(SA)" from
                    // "Senior Auditor (SA)".
                    Sign(userName, GetPositionInitials(position, true), date);
                }
            }
            else if (!validateOnSign)
            {
                Sign(userName, GetPositionInitials(position, true), date);
            }
        }

        private void Sign(string userName, string position, TDateTime date)
        {
            // Must run before the setters below, because they dereference the model fields.
            AddModels();

            ApprovedBySign = userName;
            ApprovedByPosition = position;
            ApprovedByDate = date;
            NotifyPropertyChanged("IsSigned");
        }

        /// <summary>
        /// Example with "Senior Auditor (SA)": '(' is at 15 and ')' is at 18. With parentheses, the
        /// result is Substring(15, 19 - 15) = "(SA)", and without them it is Substring(16, 18 - 16)
        /// = "SA". The first '(' and the first ')' are used. The placeholder text, a missing
        /// parenthesis or a ')' before the '(' gives string.Empty.
        /// </summary>
        private string GetPositionInitials(string position, bool withParenthesis)
        {
            if (position != AuditAppRes.Properties.Resources.SignatureFrame_NoPosInAssignment && position.Contains("(") && position.Contains(")") &&
                position.IndexOf('(') < position.IndexOf(')'))
            {
                var begin = withParenthesis ? 0 : 1;
                var end = withParenthesis ? 1 : 0;

                return position.Substring(position.IndexOf('(') + begin, (position.IndexOf(')') + end) - (position.IndexOf('(') + begin));
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// Holds the cell values of one matching assignment grid row, as filled in by
    /// AssignmentStaffSignersFromInitials.
    /// </summary>
    public class AssignmentPerson
    {
        public string Guid { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
        public string Perscode { get; set; }
        public string Sign { get; set; }
        public string Employeeno { get; set; }
        public string Position { get; set; }
        public double Tariff { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// The grid row index where the match was found; it starts at 1 because row 0 is skipped.
        /// </summary>
        public int FoundInRow { get; set; }

        /// <summary>
        /// Resets every text field to string.Empty and the numeric fields to zero.
        /// </summary>
        public void Clear()
        {
            Guid = string.Empty;
            FirstName = string.Empty;
            Surname = string.Empty;
            Perscode = string.Empty;
            Sign = string.Empty;
            Employeeno = string.Empty;
            Position = string.Empty;
            Tariff = 0.0;
            Password = string.Empty;
            FoundInRow = 0;
        }
    }
}
