/*
 * Presents one row of a TGridMd risk grid as bindable properties. Initialize finds each column by
 * its model Id and keeps that row's cell model. Every setter therefore writes straight into the
 * grid cell and then raises change notices, including those for the derived read-only properties.
 * The parameterless constructor builds standalone cell models with empty or zero values instead.
 * Clearing PostConnections also clears SpecialRisk and AccountClaimConnections, and the two Visual
 * properties turn the stored comma lists into display text by looking up each entry.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using DataModelTypes;
using MvModelUnit;
using WeltaTix.Controls.Helpers;
using WeltaTix.Model;
using WeltaTix.ViewModel;
using AccountClaimConnectionUnit;
using CompDataUnit;

namespace WeltaTix.Controls.Dialogs.RiskDlg.ViewModel
{
    public class RiskRowItemVM : ViewModelBase
    {
        #region Private variables

        /// <summary>
        /// The only value kept in the view model itself rather than in a cell model, so it never
        /// reaches the grid.
        /// </summary>
        private bool _showRowDetails;
        private TStrMd _notationMd;
        private TBoolMd _specialRiskMd;
        private TStrMd _postConnectionsMd;
        private TStrMd _accountClaimConnectionsMd;

        private TIntMd _likelihoodMd;
        private TIntMd _magnitudeMd;

        private TStrMd _complexityMd;
        private TStrMd _subjectivityMd;
        private TStrMd _changeMd;
        private TStrMd _uncertaintyMd;
        private TStrMd _mgmtBiasMd;

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Standalone models let a row exist without a grid; values start empty, false or zero.
        /// </summary>
        public RiskRowItemVM()
        {
            _notationMd = new TStrMd{ Value = ""};
            _specialRiskMd = new TBoolMd { Value = false };
            _postConnectionsMd = new TStrMd { Value = "" };
            _accountClaimConnectionsMd = new TStrMd { Value = "" };

            _likelihoodMd = new TIntMd { Value = 0 };
            _magnitudeMd = new TIntMd { Value = 0 };

            _complexityMd = new TStrMd { Value = "" };
            _subjectivityMd = new TStrMd { Value = "" };
            _changeMd = new TStrMd { Value = "" };
            _uncertaintyMd = new TStrMd { Value = "" };
            _mgmtBiasMd = new TStrMd { Value = "" };
        }

        public RiskRowItemVM(TGridMd model, int row)
        {
            Initialize(model, row);
        }

        /// <summary>
        /// Scans every column model of the grid and takes the cell at (column, row) for each known
        /// Id. An Id that is not found leaves its field as it was: the standalone model after the
        /// parameterless constructor, or null when called from the grid constructor. A cell of a
        /// different type also yields null through the as cast.
        /// </summary>
        public void Initialize(TGridMd model, int row)
        {
            ModelBase = new TMdBase { Model = model };

            for (int i = 0; i < model.ModelCount(); i++)
            {
                var item = model.GetModel(i);
                if (item.Id == "inherentrisknot-str")
                    _notationMd = model.GetCell(i, row) as TStrMd;
                else if (item.Id == "inherentspecialrisk-toggel")
                    _specialRiskMd = model.GetCell(i, row) as TBoolMd;
                else if (item.Id == "postconnectionlist-str")
                    _postConnectionsMd = model.GetCell(i, row) as TStrMd;
                else if (item.Id == "accountclaimconnection-str")
                    _accountClaimConnectionsMd = model.GetCell(i, row) as TStrMd;
                else if (item.Id == "risklikelihood-str")
                    _likelihoodMd = model.GetCell(i, row) as TIntMd;
                else if (item.Id == "riskmagnitude-str")
                    _magnitudeMd = model.GetCell(i, row) as TIntMd;
                else if (item.Id == "complexity-str")
                    _complexityMd = model.GetCell(i, row) as TStrMd;
                else if (item.Id == "subjectivity-str")
                    _subjectivityMd = model.GetCell(i, row) as TStrMd;
                else if (item.Id == "change-str")
                    _changeMd = model.GetCell(i, row) as TStrMd;
                else if (item.Id == "uncertainty-str")
                    _uncertaintyMd = model.GetCell(i, row) as TStrMd;
                else if (item.Id == "mgmt_bias-str")
                    _mgmtBiasMd = model.GetCell(i, row) as TStrMd;
            }
        }

        /// <summary>
        /// Goes through the setters so each reset raises its notices; the PostConnections reset
        /// clears SpecialRisk and AccountClaimConnections a second time.
        /// </summary>
        public void DefaultValues()
        {
            Notation = "";
            SpecialRisk = false;
            PostConnections = "";
            AccountClaimConnections = "";

            Likelihood  = 0;
            Magnitude   = 0;

            Complexity = "";
            Subjectivity = "";
            Change = "";
            Uncertainty = "";
            MgmtBias = "";
        }
        #endregion

        #region Public properties
        public bool ShowRowDetails
        {
            get { return _showRowDetails; }
            set
            {
                _showRowDetails = value;
                NotifyPropertyChanged();
            }
        }

        public String Notation
        {
            get { return _notationMd.Value; }
            set
            {
                _notationMd.Value = value;
                NotifyPropertyChanged();
            }
        }

        public bool SpecialRisk
        {
            get { return _specialRiskMd.Value; }
            set
            {
                _specialRiskMd.Value = value;
                NotifyPropertyChanged();
            }
        }
        public String PostConnections
        {
            get { return _postConnectionsMd.Value; }
            set
            {
                _postConnectionsMd.Value = value;
                // A null or empty list means there are no post connections, so the special risk
                // flag and the account claim list are reset with it. Notices then go out for every
                // property whose value derives from this one.
                if (String.IsNullOrEmpty(_postConnectionsMd.Value))
                {
                    SpecialRisk = false;
                    AccountClaimConnections = "";
                }
                NotifyPropertyChanged();
                NotifyPropertyChanged("VisualPostConnections");
                NotifyPropertyChanged("SpecialRisk");
                NotifyPropertyChanged("SpecialRiskDisabled");
            }
        }
        /// <summary>
        /// Recomputed on each read; the PostConnections setter raises its notice.
        /// </summary>
        public String VisualPostConnections
        {
            get { return ConvertToVisualPostConnections(); }
        }

        public String AccountClaimConnections
        {
            get { return _accountClaimConnectionsMd.Value; }
            set
            {
                _accountClaimConnectionsMd.Value = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("VisualAccountClaimConnections");
            }
        }
        public String VisualAccountClaimConnections
        {
            get { return ConvertToVisualAccountClaimConnections(); }
        }

        public int Likelihood
        {
            get { return  _likelihoodMd.Value; }
            set
            {
                _likelihoodMd.Value = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("LikelihoodStr");
            }
        }
        /// <summary>
        /// Casts the stored number to SeverityEnum and lets SeverityTypeHelper supply its text; the
        /// Likelihood setter raises this notice.
        /// </summary>
        public String LikelihoodStr
        {
            get { return SeverityTypeHelper.Instance.ToString((SeverityEnum)(this.Likelihood)); }
        }

        public int Magnitude
        {
            get { return this._magnitudeMd.Value; }
            set
            {
                this._magnitudeMd.Value = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("MagnitudeStr");
            }
        }

        public String MagnitudeStr
        {
            get { return SeverityTypeHelper.Instance.ToString((SeverityEnum) (this.Magnitude)); }
        }

        /// <summary>
        /// Each of the five text setters also notifies HasHiddenContent, which is computed from
        /// them.
        /// </summary>
        public String Complexity {
            get { return _complexityMd.Value; }
            set
            {
                _complexityMd.Value = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("HasHiddenContent");
            }
        }
        public String Subjectivity {
            get { return _subjectivityMd.Value; }
            set
            {
                _subjectivityMd.Value = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("HasHiddenContent");
            }
        }
        public String Change {
            get { return _changeMd.Value; }
            set
            {
                _changeMd.Value = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("HasHiddenContent");
            }
        }
        public String Uncertainty {
            get { return _uncertaintyMd.Value; }
            set
            {
                _uncertaintyMd.Value = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("HasHiddenContent");
            }
        }
        public String MgmtBias {
            get { return _mgmtBiasMd.Value; }
            set
            {
                _mgmtBiasMd.Value = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged("HasHiddenContent");
            }
        }
        #endregion

        #region Private functions
        /// <summary>
        /// Splits on commas, trims each entry and replaces it with its visual post text, keeping
        /// the trimmed entry when the lookup gives null or empty. The parts are rejoined with ", ",
        /// so "a,b" becomes "a, b" when neither lookup finds a match. An empty list still yields
        /// one empty entry, because Split returns one element.
        /// </summary>
        private string ConvertToVisualPostConnections()
        {
            var arrayConnections = PostConnections.Split(',');
            var result = new StringBuilder();
            for(int i = 0; i < arrayConnections.Length; i++)
            {
               string connection = arrayConnections[i].Trim();
                var newconnection = TAccountConnections.GetVisualPost(AuditStorageUnitFromModel,connection);
                result.Append((string.IsNullOrEmpty(newconnection))?connection:newconnection);
                if (i < arrayConnections.Length -1) result.Append(", ");
            }
            return result.ToString();
        }

        /// <summary>
        /// Lets TAccountClaimConnections build the short comma list, then adds a space after each
        /// comma for display.
        /// </summary>
        private string ConvertToVisualAccountClaimConnections()
        {
            TAccountClaimConnections vconnections = new TAccountClaimConnections(AuditStorageUnitFromModel, AccountClaimConnections);
            return ((IAccountClaimConnections)vconnections).MakeShortValueCommaList().Replace(",", ", ");
        }

        #endregion

        #region Public functions
            
        /// <summary>
        /// True when any of the five texts is non-empty: with only MgmtBias set the result is true,
        /// and with all five empty it is false.
        /// </summary>
        public bool HasHiddenContent
        {
            get { return !(string.IsNullOrEmpty(Complexity) &&
                           string.IsNullOrEmpty(Subjectivity) &&
                           string.IsNullOrEmpty(Change) &&
                           string.IsNullOrEmpty(Uncertainty)) ||
                           !string.IsNullOrEmpty(MgmtBias); }
        }
        #endregion

        /// <summary>
        /// The special risk toggle is disabled while no post connections are stored, matching the
        /// reset in the PostConnections setter.
        /// </summary>
        public bool SpecialRiskDisabled
        {
            get { return String.IsNullOrEmpty(PostConnections); }
        }
    }

}
