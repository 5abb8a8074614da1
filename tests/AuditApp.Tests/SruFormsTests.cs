/*
 * Tests the SRU dialogs by driving their modal forms through Screen.OnActiveFormChange: a handler
 * finds the active form, fills in controls and clicks a button while ShowDlg or a validation
 * method waits. Reflection helpers call non-public methods and read private fields, so the tests
 * can seed SRU code lists and inspect the resulting SIA file lists. The cases cover SIA files
 * missing on disk, new ids for newly listed files, editing each file's code in the template grid,
 * and picking a code from an SIA file's rows.
 */
using System;
using System.IO;
using System.Reflection;
using AccountRowManagerTypes;
using Borland.Vcl;
using CustomDataRows;
using SelectSruSIAFilesFormUnit;
using SruRowAttributeUnit;
using SelectSruInTemplateFormUnit;
using ValidateSruSIAFileFormUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class SruFormsTests
    {
        /// <summary>
        /// A concrete manager, used only as the owner the metadata and row are created with.
        /// </summary>
        class RowManager : TCustomDataRowManager { }

        /// <summary>
        /// Looks the method up by name alone. It rethrows the inner exception, so a failure inside
        /// the method reaches the test as itself rather than wrapped by reflection.
        /// </summary>
        static object Call(object Target, string Method, params object[] Args)
        {
            try
            {
                return Target.GetType().GetMethod(Method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(Target, Args);
            }
            catch (TargetInvocationException E)
            {
                throw E.InnerException;
            }
        }

        static T Field<T>(object Target, string Name)
        {
            return (T)Target.GetType().GetField(Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(Target);
        }

        /// <summary>
        /// While Run shows a modal form, the handler fires as that form becomes active and drives
        /// it. The hook is cleared in finally, so a failed assertion leaves no handler behind for
        /// later tests.
        /// </summary>
        static void Answer(TNotifyEvent Handler, Action Run)
        {
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange = Handler;
            try
            {
                Run();
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange = null;
            }
        }

        /// <summary>
        /// The SIA value is id=path comma text. Registering the child node class first lets
        /// AddChild return a node that casts to the typed interface.
        /// </summary>
        static AccountRowManagerXml.IXMLAttributeMetaData SiaNode(string Sia)
        {
            TXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component)null);
            Doc.SetActive(true);
            TXMLNode Root = (TXMLNode)Doc.AddChild("data-row-manager");
            Root.RegisterChildNode("attribute-metadata", typeof(AccountRowManagerXml.TXMLAttributeMetaData).TypeHandle, "");
            AccountRowManagerXml.IXMLAttributeMetaData Node = (AccountRowManagerXml.IXMLAttributeMetaData)Root.AddChild("attribute-metadata");
            Node.GetChildNodes().GetNode("SIA").SetNodeValue(Sia);
            Node.GetChildNodes().GetNode("LastId").SetNodeValue("3");
            Node.GetChildNodes().GetNode("ActiveSIA").SetNodeValue("");
            return Node;
        }

        [Fact]
        public void MissingSiaFilesAreKeptMovedOrRemovedAsTheUserAnswers()
        {
            string Dir = Path.Combine(Path.GetTempPath(), "sia-" + Guid.NewGuid().ToString("N"));
            string Moved = Path.Combine(Dir, "moved");
            Directory.CreateDirectory(Moved);
            try
            {
                string Present = Path.Combine(Dir, "a.sia");
                File.WriteAllText(Present, "");
                // Files 2 to 4 sit in a folder that is never created, so each is missing. The
                // moved folder exists, but b.sia is never written into it.
                string Gone = Path.Combine(Dir, "old") + Path.DirectorySeparatorChar;
                RowManager Manager = new RowManager();
                TSruRowAttributeMetaData MetaData = TSruRowAttributeMetaData.GetInstance(Manager);
                MetaData.ReadMetaData(SiaNode("1=" + Present + ",2=" + Gone + "b.sia,3=" + Gone + "c.sia,4=" + Gone + "d.sia"), Manager);
                TCustomDataRow Row = new TCustomDataRow(Manager);
                TSruRowAttribute Attribute = new TSruRowAttribute(default(TRowAttributeKind));
                Row.RowAttributes.Add(Attribute);
                TSruDataList Codes = Field<TSruDataList>(Attribute, "FSruData");
                // Only ids 3 and 4 get codes, to show that removing a file clears its code while
                // cancelling keeps it.
                Codes.SetSru(3, 300);
                Codes.SetSru(4, 400);
                string Headers = "";

                // The event also fires for other forms, so the handler returns unless the
                // validation form is active.
                Answer(S =>
                {
                    TValidateSruSIAFileForm F = Borland.Vcl.Units.Forms.Screen.ActiveForm as TValidateSruSIAFileForm;
                    if (F == null)
                        return;
                    Headers += F.HeaderLabel.Caption + "|";
                    // The dialog must offer the missing file's own folder; any other text fails
                    // the test.
                    if (F.FolderEdit.Text != Gone)
                        throw new Exception("folder " + F.FolderEdit.Text);
                    if (F.HeaderLabel.Caption.Contains("b.sia"))
                    {
                        F.FolderRadioButton.Checked = true;
                        F.FolderEdit.Text = Moved + Path.DirectorySeparatorChar;
                        F.OkButton.Click();
                    }
                    else if (F.HeaderLabel.Caption.Contains("c.sia"))
                    {
                        F.RemoveRadioButton.Checked = true;
                        F.OkButton.Click();
                    }
                    else
                    {
                        // Cancel overrides the chosen remove option, so d.sia stays listed as it
                        // was.
                        F.RemoveRadioButton.Checked = true;
                        F.CancelButton.Click();
                    }
                }, () => Call(MetaData, "ValidateSIAFiles"));

                TStringList Files = Field<TStringList>(MetaData, "FSIAFiles");
                // Four entries less the removed c.sia leave three. The entry for b.sia now joins
                // the moved folder with the file name.
                Assert.Equal(3, Files.Count);
                Assert.Equal(Present, Files.get_Values("1"));
                Assert.Equal(Path.Combine(Moved, "b.sia"), Files.get_Values("2"));
                Assert.Equal("", Files.get_Values("3"));
                Assert.Equal(Gone + "d.sia", Files.get_Values("4"));
                // Three dialogs, one per missing file; the existing a.sia raises none.
                Assert.Equal(3, Headers.Split('|').Length - 1);
                Assert.Contains("\"c.sia\" is not found in " + Gone, Headers);
                // Removing c.sia reset its code to -1; d.sia keeps 400.
                Assert.Equal(-1, Codes.GetSru(3));
                Assert.Equal(400, Codes.GetSru(4));
            }
            finally
            {
                Directory.Delete(Dir, true);
            }
        }

        [Fact]
        public void SiaFileListGetsNewIdsAfterTheLastUsedOnlyWhenConfirmed()
        {
            TStringList Files = new TStringList();
            // Ids need not be consecutive; LastId 7 is the highest in use.
            Files.CommaText = "4=a.sia,7=b.sia";
            int LastId = 7;
            string Button = "Ok";
            // Both dialog runs share this handler. Button, captured by the lambda, picks the
            // closing button.
            TNotifyEvent Edit = S =>
            {
                TSelectSruSIAFilesForm F = Borland.Vcl.Units.Forms.Screen.ActiveForm as TSelectSruSIAFilesForm;
                if (F == null)
                    return;
                // Row 0 is the header, so two files give three rows, with the id in column 0.
                Assert.Equal(3, F.StringGrid.RowCount);
                Assert.Equal("7", F.StringGrid.get_Cells(0, 2));
                // Adds one row with no id and one whose id cell holds x, to show that new ids come
                // from LastId whatever those cells hold.
                F.StringGrid.RowCount = 5;
                F.StringGrid.set_Cells(1, 3, "c.sia");
                F.StringGrid.set_Cells(0, 4, "x");
                F.StringGrid.set_Cells(1, 4, "d.sia");
                (Button == "Ok" ? F.Ok : F.CancelButton).Click();
            };

            bool Result = true;
            Button = "Cancel";
            Answer(Edit, () => Result = TSelectSruSIAFilesForm.ShowDlg(Files, ref LastId));
            // Cancel returns false and changes neither the list nor LastId.
            Assert.False(Result);
            Assert.Equal("4=a.sia,7=b.sia", Files.CommaText);
            Assert.Equal(7, LastId);

            Button = "Ok";
            Answer(Edit, () => Result = TSelectSruSIAFilesForm.ShowDlg(Files, ref LastId));
            Assert.True(Result);
            // On OK the new files get 8 and 9, after LastId 7, and LastId becomes 9.
            Assert.Equal("4=a.sia,7=b.sia,8=c.sia,9=d.sia", Files.CommaText);
            Assert.Equal(9, LastId);
        }
    

        /// <summary>
        /// Fills a code list from id=code text through its non-public Read on an XML node.
        /// </summary>
        static TSruDataList Codes(string Text)
        {
            TXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component)null);
            Doc.SetActive(true);
            IXMLNode Node = Doc.AddChild("sru");
            Node.SetNodeValue(Text);
            TSruDataList Result = new TSruDataList();
            Call(Result, "Read", Node);
            return Result;
        }

        /// <summary>The grid as shown: file and code cells, and the parent box's state where the column is there.</summary>
        static string Grid(TSelectSruInTemplateForm F)
        {
            string Result = "";
            for (int R = 1; R < F.MvEndless.RowCount; R++)
            {
                Result += F.MvEndless.GetCellText(0, R) + "," + F.MvEndless.GetCellText(1, R);
                // The model grid has no header row, so screen row R maps to model row R - 1.
                if (F.MvEndless.ColCount == 3)
                    Result += "," + ((MvModelUnit.TBoolMd)((MvModelUnit.TGridMd)F.ModelManager.GetModelWithAddress("base/grid")).GetCell(2, R - 1)).Value;
                Result += ";";
            }
            return Result;
        }

        [Fact]
        public void TemplateFormShowsEachFilesCodeOrParentAndWritesTheEditedCodesBack()
        {
            TStringList Files = new TStringList();
            // The grid shows only the file name, not the folder.
            Files.CommaText = "1=" + Path.Combine("m", "a.sia") + ",2=" + Path.Combine("m", "b.sia");
            TSruDataList List = Codes("1=7201,2=-1");
            string Seen = "";
            string Button = "OkButton";
            Answer(S =>
            {
                TSelectSruInTemplateForm F = Borland.Vcl.Units.Forms.Screen.ActiveForm as TSelectSruInTemplateForm;
                if (F == null)
                    return;
                // Captures the grid before any edit.
                Seen = Grid(F);
                // Gives row 2 a code and clicks its parent box, which starts checked because the
                // file has no code, then leaves the row before OK.
                F.MvEndless.Row = 2;
                F.SruMvStrPicker.Text = "7300";
                F.ParentMvCheckBox.Click();
                F.MvEndless.Row = 1;
                (Button == "OkButton" ? F.OkButton : F.CancelButton).Click();
            }, () => Assert.True(TSelectSruInTemplateForm.ShowDlg(Files, List, null, false)));

            // In template mode, code -1 shows as an empty code with the parent box checked. After
            // the edit, file 2 holds 7300 and file 1 keeps 7201.
            Assert.Equal("a.sia,7201,False;b.sia,,True;", Seen);
            Assert.Equal(7201, List.GetSru(1));
            Assert.Equal(7300, List.GetSru(2));

            // In row mode there is no parent column and an uncoded file shows -1; Cancel leaves the list as it was.
            List = Codes("1=-1,2=20");
            Seen = "";
            Button = "CancelButton";
            Answer(S =>
            {
                TSelectSruInTemplateForm F = Borland.Vcl.Units.Forms.Screen.ActiveForm as TSelectSruInTemplateForm;
                if (F == null)
                    return;
                Seen = Grid(F);
                // Row 1 is changed to 10 and left, yet Cancel discards the change.
                F.MvEndless.Row = 1;
                F.SruMvStrPicker.Text = "10";
                F.MvEndless.Row = 2;
                F.CancelButton.Click();
            }, () => Assert.False(TSelectSruInTemplateForm.ShowDlg(Files, List, null, true)));

            Assert.Equal("a.sia,-1;b.sia,20;", Seen);
            Assert.Equal(-1, List.GetSru(1));
            Assert.Equal(20, List.GetSru(2));
        }
    

        [Fact]
        public void PickerOpensTheRowsSiaFileAtItsCodeAndTakesThePickedCode()
        {
            string Sia = Path.Combine(Path.GetTempPath(), "sru-" + Guid.NewGuid().ToString("N") + ".sia");
            // Three rows whose first column is the code; both file ids point at this one file.
            File.WriteAllText(Sia, "<structured-info><metadata><version>1</version></metadata>" +
                "<row><c>7201</c><c>Sales</c></row><row><c>7300</c><c>Costs</c></row><row><c>7400</c><c>Other</c></row></structured-info>");
            try
            {
                TStringList Files = new TStringList();
                Files.Add("1=" + Sia);
                Files.Add("2=" + Sia);
                TSruDataList List = Codes("1=7300,2=-1");
                string Asked = "";
                // Tells the picker branch which row to select; -1 closes it with Cancel.
                int Pick = 2;
                Answer(S =>
                {
                    // The picker opens inside the template form's handler, so this handler runs
                    // nested and serves both forms.
                    object Active = Borland.Vcl.Units.Forms.Screen.ActiveForm;
                    StructuredInfoListviewFormUnit.TStructuredInfoForm Picker = Active as StructuredInfoListviewFormUnit.TStructuredInfoForm;
                    if (Picker != null)
                    {
                        Asked += Picker.SelectedRow + ",";
                        Picker.SelectedRow = Pick;
                        // 1 and 2 are the VCL modal results for OK and Cancel.
                        Picker.ModalResult = Pick < 0 ? 2 : 1;
                        return;
                    }
                    TSelectSruInTemplateForm F = Active as TSelectSruInTemplateForm;
                    if (F == null)
                        return;
                    F.MvEndless.Row = 1;
                    // Pick is set before each BtnClick because the picker is handled during that
                    // call.
                    Pick = -1;
                    F.SruMvStrPicker.BtnClick();
                    F.MvEndless.Row = 2;
                    Pick = 2;
                    F.SruMvStrPicker.BtnClick();
                    F.OkButton.Click();
                }, () => Assert.True(TSelectSruInTemplateForm.ShowDlg(Files, List, new PelviZo.TMEPStorageUnit(), false)));

                // The first row opens at its code (row 1) and is left as it was on Cancel; the second opens at the top
                // and takes the picked row's first column, its parent box cleared.
                Assert.Equal("1,0,", Asked);
                Assert.Equal(7300, List.GetSru(1));
                // Row index 2 is the file's third row, whose code is 7400.
                Assert.Equal(7400, List.GetSru(2));
            }
            finally
            {
                File.Delete(Sia);
            }
        }
    }
}
