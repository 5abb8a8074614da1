/*
 * Describes an address that selects accounts either by an explicit list of ids or by an interval
 * string, together with a sign-change flag, a year and a closing flag. The address can be copied,
 * ordered, printed for debugging and stored as XML. TAccountFieldAddressFactory creates these
 * addresses under the factory id "AFA" and supplies no editing frame or user control. The Kind
 * field decides which of the two selections counts: saving, comparing and debug printing read only
 * the id list for kAccounts and only the interval otherwise.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CyveviaAddressInterfaceUnit;
using CyveviaAddressUnit;
using CyveviaAddressFactoryUnit;
using SelectAccountsFrameUnit;

namespace UserFieldAccountsFrameUnit
{
    [TUnitName("UserFieldAccountsFrameUnit")]
    public class TAccountFieldAddressFactory : TCyveviaAddressFactory
    {
        /// <summary>
        /// Passed both to the base factory and to every new address, which ties the addresses to
        /// this factory.
        /// </summary>
        public const string cFactoryId = "AFA";

        public TAccountFieldAddressFactory()
            : base(cFactoryId, "AccountField")
        {
        }

        public override ICyveviaAddress NewAddress()
        {
            ICyveviaAddress Result;
            Result = new TAccountFieldAddress();
            return Result;
        }

        /// <summary>
        /// Returns null, so no frame is supplied for editing this address; GetAddressUserControl
        /// likewise returns null.
        /// </summary>
        public override TFrame GetAddressFrame(System.ComponentModel.Component Owner)
		{
            return null;
        }

        public override UserControl GetAddressUserControl()
        {
            return null;
        }
    }

    [TUnitName("UserFieldAccountsFrameUnit")]
    public class TAccountFieldAddress : TCyveviaAddress, IDisposable
    {
        internal TSelectAccountsFrame.TKind FKind;
        internal string FAccountInterval;
        /// <summary>
        /// Because the constructor sets StrictDelimiter, assigning CommaText splits only on commas,
        /// so an id that contains a space stays whole.
        /// </summary>
        internal TStringList FAccountIds;
        internal bool FChangeSign;
        internal bool FGetClosing;
        internal int FYear;

        public TAccountFieldAddress()
            : base(TAccountFieldAddressFactory.cFactoryId)
        {
            FAccountIds = new TStringList();
            FAccountIds.StrictDelimiter = true;

            // A new address defaults to an explicit account list and to reading closing values.
            FKind = TSelectAccountsFrame.TKind.kAccounts;
            FGetClosing = true;
        }

        /// <summary>
        /// Disposed_ guards the free, so a second call to Dispose does nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FAccountIds.Free();
                Disposed_ = true;
            }
        }

        public override string GetAsDebugString()
        {
            string Res;
            string AbsText;

            // Example output: Accounts: "1000,2000", ChangeSign: No, Year: 3, Closing; Yes
            if (FKind == TSelectAccountsFrame.TKind.kInterval)
            {
                Res = SysUtils.Format("Interval: \"%s\",", new Object[] { FAccountInterval });
            }
            else
            {
                Res = SysUtils.Format("Accounts: \"%s\",", new Object[] { FAccountIds.CommaText });
            }

            AbsText = StrUtils.IfThen(FChangeSign, "Yes", "No");
            Res = Res + SysUtils.Format(" ChangeSign: %s, Year: %d, Closing; %s", 
                new Object[] { AbsText, FYear, StrUtils.IfThen(FGetClosing, "Yes", "No") });

            return Res;
        }

        public override ICyveviaAddress Duplicate()
        {
            ICyveviaAddress Result;

            TAccountFieldAddress AccountFieldAddress = new TAccountFieldAddress();

            AccountFieldAddress.FKind = FKind;
            AccountFieldAddress.FAccountInterval = FAccountInterval;
            // Assign copies the ids into the new address's own list, so the duplicate can be
            // changed or disposed without touching this one.
            AccountFieldAddress.FAccountIds.Assign(FAccountIds);
            AccountFieldAddress.FChangeSign = FChangeSign;
            AccountFieldAddress.FGetClosing = FGetClosing;
            AccountFieldAddress.FYear = FYear;

            Result = AccountFieldAddress;
            return Result;
        }

        // < 0 if self < CyveviaAddress, > 0 if self > CyveviaAddress
        public override int Compare([In] ICyveviaAddress CyveviaAddress)
        {
            int Result;

            // Fields are compared in a fixed order: base address, kind, change sign, year, closing
            // flag, then the selection itself. Example: two list addresses that differ only in
            // year, 2 against 5, give 2 - 5 = -3, so this one sorts first.
            Result = base.Compare(CyveviaAddress);
            if (Result == 0)
            {
                TAccountFieldAddress AccountFieldAddress;

                // Reached only when the base comparison gives zero; the other address is then cast
                // to this class.
                AccountFieldAddress = (TAccountFieldAddress)CyveviaAddress.GetAsObject();
                Result = (int)FKind - (int)AccountFieldAddress.FKind;
                if (Result == 0)
                {
                    Result = (FChangeSign ? 1 : 0) - (AccountFieldAddress.FChangeSign ? 1 : 0);

                    if (Result == 0)
                    {
                        Result = FYear - AccountFieldAddress.FYear;

                        if (Result == 0)
                        {
                            Result = (FGetClosing ? 1 : 0) - (AccountFieldAddress.FGetClosing ? 1 : 0);

                            if (Result == 0)
                            {
                                if (FKind == TSelectAccountsFrame.TKind.kAccounts)
                                {
                                    // A shorter id list sorts before a longer one before any text
                                    // is compared. Lists of equal length fall back to a
                                    // case-sensitive comparison of the ids joined line by line.
                                    Result = FAccountIds.Count - AccountFieldAddress.FAccountIds.Count;

                                    if (Result == 0)
                                    {
                                        Result = SysUtils.AnsiCompareStr(FAccountIds.Text, AccountFieldAddress.FAccountIds.Text);
                                    }
                                }
                                else
                                {
                                    Result = SysUtils.AnsiCompareStr(FAccountInterval, AccountFieldAddress.FAccountInterval);
                                }
                            }
                        }
                    }
                }
            }

            return Result;
        }

        public override void LoadFromXmlNode(IXMLNode RootElement)
        {
            IXMLNode Child;

            base.LoadFromXmlNode(RootElement);

            // If an accounts element is present the kind becomes kAccounts; otherwise it becomes
            // kInterval and the text of the interval element is read.
            Child = RootElement.GetChildNodes().FindNode("accounts");

            if (Child != null)
            {
                FKind = TSelectAccountsFrame.TKind.kAccounts;
                FAccountIds.CommaText = Child.GetText();
            }
            else
            {
                FKind = TSelectAccountsFrame.TKind.kInterval;
                FAccountInterval = RootElement.GetChildNodes().GetNode("interval").GetText();
            }

            // A missing changesign element means false, which matches DoSaveToXmlNode, since it
            // writes the element only when the flag is set. Any text other than "true" also reads
            // as false.
            Child = RootElement.GetChildNodes().FindNode("changesign");

            if (Child != null)
            {
                FChangeSign = (Child.GetText() == "true");
            }
            else
            {
                FChangeSign = false;
            }

            // Year and closing are read as node values and converted, unlike the accounts and
            // changesign elements, which are read as text.
            FYear = Convert.ToInt32(RootElement.GetChildNodes().GetNode("year").GetNodeValue());

            FGetClosing = Convert.ToBoolean(RootElement.GetChildNodes().GetNode("closing").GetNodeValue());
        }

        public override void DoSaveToXmlNode(IXMLNode ParentNode)
        {
            base.DoSaveToXmlNode(ParentNode);

            if (FKind == TSelectAccountsFrame.TKind.kAccounts)
            {
                ParentNode.AddChild("accounts", -1).SetText(FAccountIds.CommaText);
            }
            else if (FKind == TSelectAccountsFrame.TKind.kInterval)
            {
                ParentNode.AddChild("interval", -1).SetText(FAccountInterval);
            }
            else
            {
                // Only the two selection kinds can be saved; any other kind stops the save with an
                // exception.
                throw (new Exception("TAccountFieldAddress.DoSaveToXmlNode: Bad address"));
            }

            if (FChangeSign)
            {
                ParentNode.AddChild("changesign", -1).SetText("true");
            }

            ParentNode.AddChild("year", -1).SetNodeValue(FYear);

            ParentNode.AddChild("closing", -1).SetNodeValue(FGetClosing);
        }

        [Browsable(false)]
        public TSelectAccountsFrame.TKind Kind
        {
            get { return FKind; }
            set { FKind = value; }
        }

        [Browsable(false)]
        public string AccountInterval
        {
            get { return FAccountInterval; }
            set { FAccountInterval = value; }
        }

        [Browsable(false)]
        public TStringList AccountIds
        {
            // Has no setter; callers edit the list in place, and Dispose frees it.
            get { return FAccountIds; }
        }

        [Browsable(false)]
        public bool GetClosing
        {
            get { return FGetClosing; }
            set { FGetClosing = value; }
        }

        [Browsable(false)]
        public bool ChangeSign
        {
            get { return FChangeSign; }
            set { FChangeSign = value; }
        }

        [Browsable(false)]
        public int Year
        {
            get { return FYear; }
            set { FYear = value; }
        }

        protected internal bool Disposed_;
    }
}
