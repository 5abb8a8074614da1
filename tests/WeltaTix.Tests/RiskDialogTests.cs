using System;
using System.Collections.Generic;
using System.Linq;
using AuditStorageUnit;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using WeltaTix.Controls.Dialogs.RiskDlg.ViewModel;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The inherent-risk dialog's model over a form's "inherentrisk-grid": a row item a grid row, the account claim
    /// connections shown by their short values, the posts by their codes.
    /// </summary>
    public class RiskDialogTests : IDisposable
    {
        class TMessages : IMEPMessages
        {
            public readonly List<int> Shown = new List<int>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Shown.Add(HelpId); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { return TAskMsgResult.amrNo; }
        }

        readonly TMessages Messages = new TMessages();

        public RiskDialogTests()
        {
            TMEPMessages.SetInterface(Messages);
        }

        public void Dispose()
        {
            TMEPMessages.SetInterface(null);
        }

        static TColMd Column(TGridMd Grid, string Id, TMd Prototype)
        {
            return (TColMd)Grid.AddModel(new TColMd(Id, Prototype), false);
        }

        [Fact]
        public void TheRowsComeFromTheGridWithTheAccountClaimConnectionsMergedAndShownByTheirShortValues()
        {
            TAuditStorageUnit Document = new TAuditStorageUnit();
            Document.ModelManager.Model = new TMd("root");
            TMd Post = Document.ModelManager.Model.AddModel(new TMd("years"), false).AddModel(new TMd("current"), false)
                .AddModel(new TMd("audit-template"), false).AddModel(new TMd("audit-programme-list"), false).AddModel(new TMd("1910"), false);
            Post.AddModel(new TStrMd("visual-post", "B2"), false);
            TMd Form = Document.ModelManager.Model.AddModel(new TMd("revenue"), false);
            TGridMd Grid = (TGridMd)Form.AddModel(new TGridMd("inherentrisk-grid"), false);
            Column(Grid, "inherentrisknot-str", new TStrMd("", ""));
            Column(Grid, "inherentspecialrisk-toggel", new TBoolMd("", "false"));
            Column(Grid, "postconnectionlist-str", new TStrMd("", ""));
            Column(Grid, "accountclaimconnection-str", new TStrMd("", ""));
            // a file of an earlier version holds the account claim column twice
            Column(Grid, "accountclaimconnection-str", new TStrMd("", ""));
            Grid.AddRow();
            Grid.AddRow();
            ((TStrMd)Grid.GetCell(0, 0)).Value = "Intäkter redovisas för tidigt";
            ((TBoolMd)Grid.GetCell(1, 0)).Value = true;
            ((TStrMd)Grid.GetCell(2, 0)).Value = "1910, 3010";
            ((TStrMd)Grid.GetCell(3, 0)).Value = "1910.d8=d8";
            ((TStrMd)Grid.GetCell(4, 0)).Value = "1910.d8=d8, 1910.d10=d10";
            ((TStrMd)Grid.GetCell(0, 1)).Value = "Värdering";

            RiskDlgVM Dialog = new RiskDlgVM(Form);

            // the duplicate column is merged into the last one and taken away; the extended columns are added a cell a row
            Assert.Single(Enumerable.Range(0, Grid.ModelCount()).Where(i => Grid.GetModel(i).Id == "accountclaimconnection-str"));
            Assert.Equal(2, ((TColMd)Grid.FindModel("mgmt_bias-str", false)).RowCount());
            Assert.Equal(2, Dialog.RiskItems.Count);
            RiskRowItemVM First = Dialog.RiskItems[0];
            Assert.Equal("Intäkter redovisas för tidigt", First.Notation);
            Assert.True(First.SpecialRisk);
            Assert.Equal("1910.d8=d8, 1910.d10=d10", First.AccountClaimConnections);
            Assert.Equal("d8, d10", First.VisualAccountClaimConnections);
            Assert.Equal("B2, 3010", First.VisualPostConnections);
            Assert.Equal(0, First.Likelihood);

            // the second row is noted without an account claim: the dialog may not close
            bool Closed = false;
            Dialog.Close = () => Closed = true;
            Dialog.CloseCommand.Execute(null);
            Assert.False(Closed);
            Assert.Contains(6539, Messages.Shown);

            // without posts the row keeps no special risk and no account claims
            First.PostConnections = "";
            Assert.False(First.SpecialRisk);
            Assert.Equal("", ((TStrMd)((TColMd)Grid.FindModel("accountclaimconnection-str", false)).get_Value(0)).Value);

            // a row added and one taken away go to the grid
            Dialog.AddNewItem();
            Assert.Equal(3, Grid.RowCount());
            Dialog.RiskItems.RemoveAt(0);
            Assert.Equal(2, Grid.RowCount());
            Assert.Equal("Värdering", Dialog.RiskItems[0].Notation);
        }

        [Fact]
        public void AFormWithoutAGridGetsOneAndDeletingAllOfItsRowsLeavesItEmpty()
        {
            TAuditStorageUnit Document = new TAuditStorageUnit();
            Document.ModelManager.Model = new TMd("root");
            TMd Form = Document.ModelManager.Model.AddModel(new TMd("revenue"), false);

            RiskDlgVM Dialog = new RiskDlgVM(Form);
            Dialog.DeleteAllRows();

            Assert.Equal(0, ((TGridMd)Form.FindModel("inherentrisk-grid", false)).RowCount());
            Assert.Empty(Dialog.RiskItems);
        }
    }
}
