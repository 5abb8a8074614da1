/*
 * Provides a user-field kind whose value comes from selected rows of row managers.
 * TRowManagerFieldItem recognises field data whose address holds a TRowManagerFieldAddress, and it
 * creates TUserFieldRowManagerFrame with its FOnGetRowManagerInfo callback. The frame's Init calls
 * that callback to fill FRowManagers, copies the incoming field data and loads the controls.
 * SelectButtonClick and SaveAfterChange then write back to the address held in FFieldData. GetData
 * copies that data out, together with a numeric field format built from the controls. The address
 * keeps row ids, a year offset, an opening/closing flag and display settings, and supports
 * duplication, comparison and XML storage.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CyveviaAddressFactoryUnit;
using CyveviaAddressInterfaceUnit;
using CyveviaAddressUnit;
using PelviZo;
using NjXMLAddressManagerUnit;
using NjXMLFieldFormatManagerUnit;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UserFieldUnit;

namespace UserFieldRowManagerFrameUnit
{
    /// <summary>
    /// TRowManagerFieldAddressFactory
    /// Factory for detecting and creating the address object
    /// </summary>
    [TUnitName("UserFieldRowManagerFrameUnit")]
    public class TRowManagerFieldAddressFactory : TCyveviaAddressFactory
    {
        /// <summary>
        /// Id that TRowManagerFieldAddress passes to its base; it matches the literal given to the
        /// factory's base constructor.
        /// </summary>
        public const string cFactoryId = "RMFA";

        public TRowManagerFieldAddressFactory()
            : base("RMFA", "RowManagerField")
        {
        }

        // Return an address object that got some new resonable default values. However, no FactoryId
        public override ICyveviaAddress NewAddress()
        {
            ICyveviaAddress Result = new TRowManagerFieldAddress();
            return Result;
        }

        // null means no frame
        public override TFrame GetAddressFrame(Component Owner)
        {
            TFrame Result = null;
            return Result;
        }

        // null means no user control
        public override UserControl GetAddressUserControl()
        {
            UserControl Result = null;
            return Result;
        }
    }

    [TUnitName("UserFieldRowManagerFrameUnit")]
    public class TRowManagerFieldAddress : TCyveviaAddress, IDisposable
    {
        /// <summary>
        /// Selected row ids, persisted through CommaText; the frame and the row selection form work
        /// on this list directly.
        /// </summary>
        internal TStringList FRowIds;

        internal bool FGetClosing;
        internal int FYear;       // 0=> this year, 1=> diff -1, 2 => -2 etc

        /// <summary>
        /// These three settings take part in Duplicate, Compare and XML storage, but the frame
        /// keeps its own copy of them in the field format string rather than here.
        /// </summary>
        internal int FDecimals;
        internal bool FShowThousandsSeparator;
        internal bool FUseDivisor;

        /// <summary>
        /// Set by Dispose so FRowIds is freed only once.
        /// </summary>
        protected internal bool Disposed_;

        public TRowManagerFieldAddress()
            : base(TRowManagerFieldAddressFactory.cFactoryId)
        {
            FRowIds = new TStringList();
            // Only commas split ids when CommaText is assigned, so an id containing spaces stays
            // whole.
            FRowIds.StrictDelimiter = true;
            // A new address asks for closing values, and with FYear at 0 that means the current
            // year.
            FGetClosing = true;

            // Defult value from TManagerGuiViewSettingsFrame.TManagerGuiViewSettingsFrame
            FDecimals = 0;
            FShowThousandsSeparator = true;
            FUseDivisor = true;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FRowIds.Free(); // Always free objects created in the object constructor

                Disposed_ = true;
            }
        }

        // Used when debugging the address string content
        public override string GetAsDebugString()
        {
            // For ids a and b, year 1 and closing, the first part reads RowIds: "a,b", Year: 1,
            // Closing; Yes.
            string Result = Borland.Vcl.Units.SysUtils.Format("RowIds: \"%s\", Year: %d, Closing; %s", new object[] { FRowIds.CommaText, FYear,
                Borland.Vcl.Units.StrUtils.IfThen(FGetClosing, "Yes", "No") });
            Result += Borland.Vcl.Units.SysUtils.Format("Decimals: \"%d\", ShowThousand: %d, Use divisor; %d", new object[] { FDecimals,
                    FShowThousandsSeparator ? 1 : 0, FUseDivisor ? 1 : 0 });
            return Result;
        }


        // Make a new copy of self
        public override ICyveviaAddress Duplicate()
        {
            TRowManagerFieldAddress Dup = new TRowManagerFieldAddress();
            // Assign copies the strings into the duplicate's own list, so later edits to either
            // list do not affect the other.
            Dup.FRowIds.Assign(FRowIds);
            Dup.FGetClosing = FGetClosing;
            Dup.FYear = FYear;
            Dup.FDecimals = FDecimals;
            Dup.FShowThousandsSeparator = FShowThousandsSeparator;
            Dup.FUseDivisor = FUseDivisor;
            ICyveviaAddress Result = Dup;
            return Result;
        }

        // Compare two addresses to see if they are equal
        // Return <-ve if CyveviaAddress and self are diferent. 0 if they are the same. >0 if CyveviaAddress < self
        public override int Compare(ICyveviaAddress CyveviaAddress)
        {
            // Fields are compared in a fixed order: base, year, closing, id count, each id,
            // decimals, thousands separator, divisor. The first difference decides.
            int Result = base.Compare(CyveviaAddress);
            if (Result == 0)
            {
                // Reached only when the base reports equality; the cast throws if the other
                // address is not a TRowManagerFieldAddress.
                TRowManagerFieldAddress RowManagerAddress = (TRowManagerFieldAddress)CyveviaAddress.GetAsObject();

                Result = FYear - RowManagerAddress.FYear;
                if (Result == 0)
                {
                    // Booleans become 0 or 1, so closing against opening gives 1 and the reverse
                    // gives -1.
                    Result = (FGetClosing ? 1 : 0) - (RowManagerAddress.FGetClosing ? 1 : 0);
                    if (Result == 0)
                    {
                        // The count decides before the contents, so 3 ids against 2 ids gives 1
                        // whatever the ids are.
                        Result = FRowIds.Count - RowManagerAddress.FRowIds.Count;
                        if (Result == 0)
                        {
                            // Ids are compared pairwise by position and case-sensitively, so the
                            // same ids in another order compare unequal.
                            for (int I = 0; I <= FRowIds.Count - 1; I++)
                            {
                                Result = Borland.Vcl.Units.SysUtils.AnsiCompareStr(FRowIds.get_Strings(I), RowManagerAddress.FRowIds.get_Strings(I));
                                if (Result != 0)
                                    return Result;

                            }

                            Result = FDecimals - RowManagerAddress.FDecimals;
                            if (Result == 0)
                            {
                                Result = (FShowThousandsSeparator ? 1 : 0) - (RowManagerAddress.FShowThousandsSeparator ? 1 : 0);
                                if (Result == 0)
                                {
                                    Result = (FUseDivisor ? 1 : 0) - (RowManagerAddress.FUseDivisor ? 1 : 0);
                                }
                            }
                        }
                    }
                }
            }
            return Result;
        }

        // Populate this instance from an XML node
        public override void LoadFromXmlNode(IXMLNode RootElement)
        {
            base.LoadFromXmlNode(RootElement);

            // Stored text uses square brackets where the list uses braces, so "[A],[B]" in XML
            // becomes "{A},{B}" before being split.
            string s = Borland.Vcl.Units.StrUtils.ReplaceStr(RootElement.GetChildNodes().GetNode("rows").GetText(), "[", "{");
            s = Borland.Vcl.Units.StrUtils.ReplaceStr(s, "]", "}");
            FRowIds.CommaText = s;
            // Each value is converted with Convert, so a missing or non-numeric node value throws
            // here.
            FYear = Convert.ToInt32(RootElement.GetChildNodes().GetNode("year").GetNodeValue());
            FGetClosing = Convert.ToBoolean(RootElement.GetChildNodes().GetNode("closing").GetNodeValue());
            FDecimals = Convert.ToInt32(RootElement.GetChildNodes().GetNode("dec").GetNodeValue());
            FShowThousandsSeparator = Convert.ToBoolean(RootElement.GetChildNodes().GetNode("tho").GetNodeValue());
            FUseDivisor = Convert.ToBoolean(RootElement.GetChildNodes().GetNode("div").GetNodeValue());
        }

        // Save this instance in an xml node
        public override void DoSaveToXmlNode(IXMLNode ParentNode)
        {
            base.DoSaveToXmlNode(ParentNode);

            // Reverse of the load step: braces become square brackets before the text is written
            // to the rows node.
            string s = Borland.Vcl.Units.StrUtils.ReplaceStr(FRowIds.CommaText, "{", "[");
            s = Borland.Vcl.Units.StrUtils.ReplaceStr(s, "}", "]");
            ParentNode.AddChild("rows", -1).SetText(s);
            // The node names used here must match those read in LoadFromXmlNode.
            ParentNode.AddChild("year", -1).SetNodeValue(FYear);
            ParentNode.AddChild("closing", -1).SetNodeValue(FGetClosing);
            ParentNode.AddChild("dec", -1).SetNodeValue(FDecimals);
            ParentNode.AddChild("tho", -1).SetNodeValue(FShowThousandsSeparator);
            ParentNode.AddChild("div", -1).SetNodeValue(FUseDivisor);
        }

        // *** Always specify Browsable(False) for your own published properties (to keep the parent class published properties browsable)
        [Browsable(false)]
        public TStringList RowIds
        {
            // Returns the list itself, not a copy, so edits through it change this address.
            get { return FRowIds;}
        }

        [Browsable(false)]
        public bool GetClosing
        {
            get { return FGetClosing;}
            set { FGetClosing = value;}
        }

        [Browsable(false)]
        public int Year
        {
            get { return FYear;}
            set { FYear = value;}
        }
    }

    [TUnitName("UserFieldRowManagerFrameUnit")]
    public class TUserFieldRowManagerFrame : TFrame, IUserFieldSettings
    {
        public TLabel InfoLabel;
        public TLabel Label1;
        public LabeledLine.TLabeledLine LabeledLine2;
        public TButton SelectButton;
        public TComboBox FYComboBox;
        public TPanel UBIBPanel;
        public TRadioButton IBRadioButton;
        public TRadioButton UBRadioButton;
        public TLabel Label3;
        public TComboBox DecimalsComboBox;
        public TCheckBox ThousendCheckBox;
        public TCheckBox DivisorCheckBox;

        // *******************************************************************
        // IUserFieldSettings
        // *******************************************************************
        internal TMEPStorageUnit FStorageUnit;

        /// <summary>
        /// The frame's own field data. Its address is the object edited by the select button,
        /// SaveData and Init.
        /// </summary>
        internal TUserFieldData FFieldData;
        /// <summary>
        /// True while Init sets controls, so SaveAfterChange does not write half-loaded values
        /// back.
        /// </summary>
        internal bool FUpdating;

        internal TGetRowManagerInfo FOnGetRowManagerInfo;
        /// <summary>
        /// Filled by the callback in Init. The loops below treat null as an empty array.
        /// </summary>
        internal CustomVisualRows.TCustomVisualRowManager[] FRowManagers;

        public void SelectButtonClick(object Sender)
        {
            // Works on the address inside FFieldData, so the selection goes straight into the
            // frame's data.
            TRowManagerFieldAddress FormAddress = (TRowManagerFieldAddress)FFieldData.Address.CaAddress.GetAsObject();

            ChooseRowManagerRowsFormUnit.TChooseRowManagerRowsForm.TOptions Options = new ChooseRowManagerRowsFormUnit.TChooseRowManagerRowsForm.TOptions();
            try
            {
                Options.MultiSelection = AccountRowManagerTypes.TChooseRowMultiSelection.msCheckBoxSelection;
                Options.ShowRowKindsEx = AccountRowManagerTypes.TChooseRowKindsEx.rkeSumRow | AccountRowManagerTypes.TChooseRowKindsEx.rkeSplitRow | AccountRowManagerTypes.TChooseRowKindsEx.rkeSplitAccountRow | AccountRowManagerTypes.TChooseRowKindsEx.rkeAccountRow;
                Options.ShowValues = true;
                Options.ValidateSelectedStatus = true;
                Options.SelectableRows = AccountRowManagerTypes.TChooseRowKindsEx.rkeSumRow | AccountRowManagerTypes.TChooseRowKindsEx.rkeSplitRow | AccountRowManagerTypes.TChooseRowKindsEx.rkeSplitAccountRow | AccountRowManagerTypes.TChooseRowKindsEx.rkeAccountRow;

                // With FRowManagers null the upper bound is -1, so no manager is added.
                for (int I = 0; I <= (FRowManagers == null ? 0 : FRowManagers.Length) - 1; I++)
                    Options.AddRowManager(FRowManagers[I].DataRowManager);

                // The address's own id list is passed, so the selection form's changes land in the
                // address.
                ChooseRowManagerRowsFormUnit.TChooseRowManagerRowsForm.Execute(FormAddress.RowIds, Options);
            }
            finally
            {
                // Freed in finally, so Options is released even if Execute throws.
                Options.Free();
            }

            // Refreshes the label so it shows the newly selected rows.
            UpdateInfoLabel();
        }

        public void SaveAfterChange(object Sender)
        {
            // Ignores change events fired while Init is setting controls.
            if (!FUpdating)
            {
                SaveData();
                UpdateInfoLabel();
            }
        }


        internal void UpdateInfoLabel()
        {
            TRowManagerFieldAddress FormAddress = (TRowManagerFieldAddress)FFieldData.Address.CaAddress.GetAsObject();
            // Created with false, so freeing the list does not free the row objects it collects.
            TObjectList RowList = new TObjectList(false);
            try
            {
                for (int ManagerInx = 0; ManagerInx <= (FRowManagers == null ? 0 : FRowManagers.Length) - 1; ManagerInx++)
                    ChooseRowManagerRowFrameUnit.TChooseRowManagerRowFrame.GetRows(FormAddress.RowIds, RowList, FRowManagers[ManagerInx]);

                string s = UserFieldRowManagerFrameUnit.Units.UserFieldRowManagerFrameUnit.cConnectedRowsStr;
                // Despite its name, ManagerInx indexes rows here. Rows Sales and Cost give the
                // prefix followed by "Sales", "Cost".
                for (int ManagerInx = 0; ManagerInx <= RowList.Count - 1; ManagerInx++)
                {
                    if (ManagerInx != 0)
                        s += ",";

                    s += " \"" + ((CustomVisualRows.TCustomVisualRow)RowList.get_Items(ManagerInx)).Caption + "\"";
                }

                // The opening or closing text ends with a line break, so the year text starts on a
                // second line.
                if (FormAddress.GetClosing)
                    s += " " + UserFieldRowManagerFrameUnit.Units.UserFieldRowManagerFrameUnit.cClosingStr + "\r\n";
                else
                    s += " " + UserFieldRowManagerFrameUnit.Units.UserFieldRowManagerFrameUnit.cOpeningStr + "\r\n";

                switch (FormAddress.FYear)
                {
                    case 0:
                        s += UserFieldRowManagerFrameUnit.Units.UserFieldRowManagerFrameUnit.cValuesThisYearStr;
                        break;

                    case 1:
                        s += UserFieldRowManagerFrameUnit.Units.UserFieldRowManagerFrameUnit.cValuesPrevYearStr;
                        break;

                    default:
                        // The offset is negated for the format, so FYear 3 is shown with -3.
                        s += Borland.Vcl.Units.SysUtils.Format(UserFieldRowManagerFrameUnit.Units.UserFieldRowManagerFrameUnit.cValuesOtherYearStr, new object[] { -FormAddress.FYear });
                        break;
                }

                InfoLabel.Caption = s;
            }
            finally
            {
                RowList.Free();
            }
        }


        // Store the year and closing settings of the form in the address
        internal void SaveData()
        {
            TRowManagerFieldAddress FormAddress = (TRowManagerFieldAddress)FFieldData.Address.CaAddress.GetAsObject();

            // The combo index is stored as the year offset, so item n means n years back.
            FormAddress.FYear = FYComboBox.ItemIndex;
            // Checked means closing values; otherwise the address asks for opening values.
            FormAddress.GetClosing = UBRadioButton.Checked;
        }

        public TUserFieldRowManagerFrame(Component aOwner)
            : base(aOwner)
        {
            // The frame starts with its own address, so the handlers have one to work on even when
            // Init receives data of another kind.
            FFieldData = new TUserFieldData();
            FFieldData.Address = new TXMLAddress("");
            FFieldData.Address.Kind = TXMLAddressKind.adAddressClass;
            FFieldData.Address.CaAddress = new TRowManagerFieldAddress();
        }


        public override void Destroy()
        {
            if (!Disposed_)
            {
                // FFieldData is freed before the base destroy runs.
                FFieldData.Free();  // Always free objects created in the object constructor

                base.Destroy();
                Disposed_ = true;
            }
        }


        // Prepare the frame so that data can be asserted
        public void Init(TMEPStorageUnit aStorageUnit, TUserFieldData aFieldData)
        {
            // Needs the callback set by TRowManagerFieldItem.CreateFrame; it fills FRowManagers
            // before the label or selection uses them.
            FOnGetRowManagerInfo(aStorageUnit, ref FRowManagers);
            FStorageUnit = aStorageUnit;

            TRowManagerFieldAddress FormAddress;
            // Same test as HandlesData. When it fails, FFieldData keeps its current address and
            // the format controls get defaults.
            if ((aFieldData.Address != null) &&
                (aFieldData.Address.Kind == TXMLAddressKind.adAddressClass) &&
                (aFieldData.Address.CaAddress != null) &&
                (aFieldData.Address.CaAddress.GetAsObject() is TRowManagerFieldAddress))
            {
                FFieldData.Assign(aFieldData);

                // Parses the stored format string. MaxDec is used directly as the combo index, and
                // any non-empty separator ticks the thousands box.
                TFieldFormat FieldFormat = new TFieldFormat(FFieldData.FieldFormat);
                DecimalsComboBox.ItemIndex = FieldFormat.MaxDec;
                ThousendCheckBox.Checked = (FieldFormat.ThousandsSeparator != "");
                DivisorCheckBox.Checked = FieldFormat.UseDivisor;

                FieldFormat.Free();
            }
            else
            {
                // Default value from TManagerGuiViewSettingsFrame.TManagerGuiViewSettingsFrame
                DecimalsComboBox.ItemIndex = 0;
                ThousendCheckBox.Checked = true;
                DivisorCheckBox.Checked = true;
            }

            // Control setters below may fire change events, so saving is suppressed until the
            // finally block.
            FUpdating = true;
            try
            {
                FormAddress = (TRowManagerFieldAddress)FFieldData.Address.CaAddress.GetAsObject();

                // The year offset is used as the combo index, the reverse of SaveData.
                FYComboBox.ItemIndex = FormAddress.FYear;
                if (FormAddress.GetClosing)
                    UBRadioButton.Checked = true;
                else
                    IBRadioButton.Checked = true;
            }
            finally
            {
                FUpdating = false;
            }

            // Called after FUpdating is cleared, so the label reflects the loaded address.
            UpdateInfoLabel();
        }

        // Fill aFieldData with data from the form and return True if the dialog has collected enought data to make a "valid" UserField
        public bool GetData(TUserFieldData aFieldData)
        {
            bool Result = true;

            // Copies the year and closing controls into the address before the data is assigned
            // out.
            SaveData();

            // Assign the data to be saved 
            aFieldData.Assign(FFieldData);

            TFieldFormat FieldFormat = new TFieldFormat();

            try
            {
                // A fresh numeric format is built from the controls on every call, replacing
                // whatever format the copied data carried.
                FieldFormat.Kind = TXMLFormatKind.kNumeric;
                FieldFormat.ShowZero = true;
                FieldFormat.ChangeSign = false;
                FieldFormat.DecSeparator = Borland.Vcl.Units.SysUtils.DecimalSeparator;
                FieldFormat.ShowMaxDecIfAnyDecimals = false;
                FieldFormat.ToText = false;
                if (ThousendCheckBox.Checked)
                    FieldFormat.ThousandsSeparator = Borland.Vcl.Units.SysUtils.ThousandSeparator.ToString();
                else
                    FieldFormat.ThousandsSeparator = "";
                // MinDec and MaxDec get the same value, so combo index 2 means exactly two
                // decimals.
                FieldFormat.MaxDec = DecimalsComboBox.ItemIndex;
                FieldFormat.MinDec = DecimalsComboBox.ItemIndex;
                FieldFormat.UseDivisor = DivisorCheckBox.Checked;
                aFieldData.FieldFormat = FieldFormat.ToString();
            }
            finally
            {
                FieldFormat.Free();
            }

            // Always true; no input is rejected.
            return Result;
        }
    }


    [TUnitName("UserFieldRowManagerFrameUnit")]
    public class TRowManagerFieldItem : TUserField
    {
        internal TGetRowManagerInfo FOnGetRowManagerInfo;

        // *******************************************************************
        // TRowManagerFieldItem
        // *******************************************************************
        // Populate a default fieldData for this field.
        // Used when specifying a new item and before UserFieldFrame.Execute is called
        // Throws an error if field doesn't handle defeault definitons
        public override void GetDefaultData(TUserFieldData aFieldData)
        {
            // Always throws, so this field kind cannot supply default data for a new item.
            throw new Exception("TRowManagerFieldItem.GetDefaultData: Should not be used");
        }

        public override bool HandlesData(TUserFieldData aFieldData)
        {
            // Checks are ordered so each later test runs only when the earlier ones hold, avoiding
            // null dereferences before the type test.
            bool Result = ((aFieldData.Address != null) &&
                (aFieldData.Address.Kind == TXMLAddressKind.adAddressClass) &&
                (aFieldData.Address.CaAddress != null) &&
                (aFieldData.Address.CaAddress.GetAsObject() is TRowManagerFieldAddress));
            return Result;
        }


        // *******************************************************************
        // TUserField methods
        // *******************************************************************
        public TRowManagerFieldItem(string aDescription, string aLongDescription, TGetRowManagerInfo aOnGetRowManagerInfo)
            : base(aDescription, aLongDescription)
        {
            FOnGetRowManagerInfo = aOnGetRowManagerInfo;
        }

        public override TCustomFrame CreateFrame(Component aOwner)
        {
            // The callback is handed to the frame before it is returned, so the frame's Init can
            // call it.
            TCustomFrame Result = new TUserFieldRowManagerFrame(aOwner);
            ((TUserFieldRowManagerFrame)Result).FOnGetRowManagerInfo = FOnGetRowManagerInfo;
            return Result;
        }
    }
}
