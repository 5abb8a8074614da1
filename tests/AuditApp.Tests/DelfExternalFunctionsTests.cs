/*
 * Calls the standard external functions by name through the function manager singleton, with
 * parameters built as binary params, and checks their results and effects on a loaded package. The
 * constructor loads form B1 (a page with an endless table holding a value field and a row count)
 * and an empty form B2, creates instance 1, registers the standard functions and routes error
 * messages to a recorder. Dispose removes the recorder, clears the package states and unloads the
 * package. Tests that change process-wide settings or the registry restore them in finally.
 */
using System;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfAttributesUnit;
using DelfExternalFunctionUnit;
using DelfFormsUnit;
using DelfInterfaceUnit;
using DelfTypesUnit;
using StandardExternalFunctionsUnit;
using Xunit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;

namespace AuditApp.Tests
{
    /// <summary>The standard external functions the form code calls by name, through the function manager.</summary>
    public class DelfExternalFunctionsTests : IDisposable
    {
        const string Pkg = "ExtPkg";
        const int Root = 4;

        /// <summary>
        /// Records each error message as "HelpId Text" in Last; asking a question throws, so any
        /// test that reaches a question fails.
        /// </summary>
        class MessageRecorder : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public string Last;

            public void ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
            {
                Last = HelpId + " " + Text;
            }

            public CYVEVIAMessagesUnit.TAskMsgResult AskMsg(int HelpId, string Text, CYVEVIAMessagesUnit.TAskMsgBtn Buttons, string Action)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// One recorder per test instance, so Last starts null in every test.
        /// </summary>
        readonly MessageRecorder Messages = new MessageRecorder();

        public DelfExternalFunctionsTests()
        {
            // Form B1: page sid1 with an endless table E1 (field F4 with a value) and RowCount; form B2 has no nodes.
            DomKnow Engine = new DomKnow(Pkg);
            Form F = new Form("B1", 5);
            int Page = F.add(new Group("sid1", Group.TagPage));
            int E1 = F.add(new Group("E1", Group.TagEndless), Page);
            int F4 = F.add(new Group("F4", Group.TagField), E1);
            F.add(new Attr("value", DelfType.typeString), F4);
            F.add(new Attr(Form.RowCountName, DelfType.typeInt), E1);
            Engine.addForm(F);
            Engine.addForm(new Form("B2", 5));
            EngineApi.LoadPackage(Engine);
            Assert.True(TDelfForms.CreateForm(Pkg, Root, "1", 1));
            TDelfStandardExternalFunctions.AddFunctions();
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(Messages);
        }

        public void Dispose()
        {
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(null);
            // Clears any state a test set on the package, such as evaluation or mute, before the
            // package is unloaded.
            TDelfInterface.GetInstance().SetDelfStates(Pkg, 0);
            EngineApi.UnloadPackage(Pkg);
        }

        /// <summary>
        /// Builds a call message whose path points at the package root; TypeAndValue holds pairs of
        /// a type code and a value, each turned into one binary param, so its length must be even.
        /// Execute must report the function as found, and the returned object carries the result.
        /// </summary>
        static TDelfExternalParamAndResult Call(string Name, params object[] TypeAndValue)
        {
            TBinMsgArgObj Msg = new TBinMsgArgObj();
            Msg.BinPath = new TBinPathObj(Pkg, Root, 0, -1, 1, -1);
            for (int I = 0; I < TypeAndValue.Length; I += 2)
                Msg.BinDataList.Add(new TBinParamObj(TypeAndValue[I + 1], (int)TypeAndValue[I]));
            TDelfExternalParamAndResult P = new TDelfExternalParamAndResult(Msg);
            Assert.True(TDelfExternalFunctionManager.GetInstance().Execute(Name, P));
            return P;
        }

        static IDelfAddress Cell(int Row)
        {
            return TDelfAddressFactory.New(Pkg, Root, "1", 1, "sid1", "", "", Row, "F4", "value", true);
        }

        [Fact]
        public void String_functions_give_their_result_or_nothing_for_wrong_parameters()
        {
            // Trim strips both ends and trimleft only the start; the function is found by the
            // lower-case name as written.
            Assert.Equal("a b", Call("Trim", 256, "  a b ").Result.AsString);
            Assert.Equal("a  ", Call("trimleft", 256, "  a  ").Result.AsString);
            // Implode joins the items of the list in its first param with the second param as
            // separator; without a separator the items are joined directly.
            Assert.Equal("x-y-z", Call("Implode", 257, "[\"x\",\"y\",\"z\"]", 256, "-").Result.AsString);
            Assert.Equal("xy", Call("Implode", 257, "[\"x\",\"y\"]").Result.AsString);
            // A param of another type, or an extra param, gives a result of type vtNothing.
            Assert.Equal(TBinParamObj.vtNothing, Call("Trim", 3, 5).Result.ValueType);
            Assert.Equal(TBinParamObj.vtNothing, Call("Implode", 256, "a", 3, 1).Result.ValueType);
            // An unknown name makes Execute return false, which Call would assert against, so the
            // manager is called directly.
            Assert.False(TDelfExternalFunctionManager.GetInstance().Execute("NoSuchFunction", new TDelfExternalParamAndResult(new TBinMsgArgObj())));
        }

        [Fact]
        public void Endless_rows_are_added_and_inserted()
        {
            // Two EndlessAdd calls leave the table with rows 0 and 1, which are then filled.
            Assert.True(Call("EndlessAdd", 256, "1", 3, 1, 3, 1, 3, 4).Result.AsBoolean);
            Assert.True(Call("EndlessAdd", 256, "1", 3, 1, 3, 1, 3, 4).Result.AsBoolean);
            TDelfAttributes.SetStringAttribute(Cell(0), "first");
            TDelfAttributes.SetStringAttribute(Cell(1), "second");

            // An empty row goes in at row 1; "second" moves to row 2.
            Assert.True(Call("EndlessInsert", 256, "1", 3, 1, 3, 1, 3, 4, 3, 1).Result.AsBoolean);
            Assert.Equal("first", TDelfAttributes.GetEncodedAttribute(Cell(0)));
            Assert.False(TDelfAttributes.HasAttribute(Cell(1)));
            Assert.Equal("second", TDelfAttributes.GetEncodedAttribute(Cell(2)));
            // The row count attribute on E1 goes from 2 to 3 with the insert.
            Assert.Equal(3, TDelfAttributes.GetIntAttribute(TDelfAddressFactory.New(Pkg, Root, "1", 1, "sid1", "", "E1", -1, "", Form.RowCountName, true)));

            // Past the end of the table, or instance 0: refused.
            Assert.False(Call("EndlessInsert", 256, "1", 3, 1, 3, 1, 3, 4, 3, 9).Result.AsBoolean);
            // A row past the end is refused without any message, whereas instance 0 in EndlessAdd
            // is refused with help id 10338 and the function name as text.
            Assert.Null(Messages.Last);
            Assert.False(Call("EndlessAdd", 256, "1", 3, 0, 3, 1, 3, 4).Result.AsBoolean);
            Assert.Equal("10338 EndlessAdd", Messages.Last);
        }

        [Fact]
        public void A_form_asked_for_during_evaluation_is_made_when_it_ends()
        {
            // In evaluation state CreateForm returns the asked instance 2, but the form exists
            // only once the state is cleared.
            TDelfInterface.GetInstance().SetDelfStates(Pkg, TDelfInterfaceStateSet.disEvaluation);
            Assert.Equal(2, Call("CreateForm", 256, "2", 3, 2).Result.AsInteger);
            Assert.False(TDelfForms.FormExists(Pkg, Root, "2", 2));
            TDelfInterface.GetInstance().SetDelfStates(Pkg, 0);
            Assert.True(TDelfForms.FormExists(Pkg, Root, "2", 2));

            // Instance 0 gives 0 and a message; outside evaluation, instance 3 is created at once.
            Assert.Equal(0, Call("CreateForm", 256, "2", 3, 0).Result.AsInteger);
            Assert.Equal("10338 CreateForm", Messages.Last);
            Assert.Equal(3, Call("CreateForm", 256, "2", 3, 3).Result.AsInteger);
            Assert.True(TDelfForms.FormExists(Pkg, Root, "2", 3));
        }

        [Fact]
        public void Goto_page_reaches_the_host_unless_the_package_is_mute()
        {
            string Asked = null;
            // The handler joins its arguments into one string so the call can be compared whole;
            // DoReplace prints as False for GotoPage.
            TGotoPageExternalFunctionEvent Handler = (RootId, FormId, Instance, PageIndex, DoReplace) => Asked = RootId + " " + FormId + " " + Instance + " " + PageIndex + " " + DoReplace;
            TGotoPageExternalFunction.set_OnGotoPage(Handler);
            try
            {
                Assert.True(Call("GotoPage", 256, "7", 3, 2, 3, 3).Result.AsBoolean);
                Assert.Equal(Root + " 7 2 3 False", Asked);

                Asked = null;
                // In mute state GotoPageReplace still returns true but the host handler is not
                // called; with only the form param it returns false.
                TDelfInterface.GetInstance().SetDelfStates(Pkg, TDelfInterfaceStateSet.disDelfMuteState);
                Assert.True(Call("GotoPageReplace", 256, "7", 3, 2, 3, 3).Result.AsBoolean);
                Assert.Null(Asked);
                Assert.False(Call("GotoPageReplace", 256, "7").Result.AsBoolean);
            }
            finally
            {
                // The handler is static, so it is cleared to keep other tests from writing into
                // this test's local.
                TGotoPageExternalFunction.set_OnGotoPage(null);
            }
        }
            [Fact]
        public void Numbers_are_written_with_the_separators_asked_for_and_the_old_ones_come_back()
        {
            // The process-wide separators are saved first, to check that NumToString puts them
            // back after changing them.
            char Decimal = Borland.Vcl.Units.SysUtils.DecimalSeparator, Thousand = Borland.Vcl.Units.SysUtils.ThousandSeparator;
            // The last param picks the style, true giving comma thousands and point decimals and
            // false the reverse; the second pair gives the decimals, 2 here and 0 below.
            Assert.Equal("1,234.50", Call("NumToString", 5, 1234.5, 3, 2, 11, true).Result.AsString);
            Assert.Equal("1.234,50", Call("NumToString", 5, 1234.5, 3, 2, 11, false).Result.AsString);
            Assert.Equal("-12.345.678", Call("NumToString", 3, -12345678, 3, 0, 11, false).Result.AsString);
            Assert.Equal(Decimal, Borland.Vcl.Units.SysUtils.DecimalSeparator);
            Assert.Equal(Thousand, Borland.Vcl.Units.SysUtils.ThousandSeparator);
            // No signature matches: "0".
            Assert.Equal("0", Call("NumToString", 256, "12", 3, 2).Result.AsString);
        }

        [Fact]
        public void Forms_deleted_or_renumbered_by_a_script_wait_until_the_evaluation_ends()
        {
            // Instances 2 and 3 exist first; during evaluation, deleting 2 and renumbering 3 to 4
            // are held back, so 2 still exists until the state is cleared.
            Assert.True(TDelfForms.CreateForm(Pkg, Root, "1", 2));
            Assert.True(TDelfForms.CreateForm(Pkg, Root, "1", 3));
            TDelfInterface.GetInstance().SetDelfStates(Pkg, TDelfInterfaceStateSet.disEvaluation);
            Assert.Equal(2, Call("DeleteForm", 256, "1", 3, 2).Result.AsInteger);
            Assert.True(Call("ChangeInstanceNo", 256, "1", 3, 3, 3, 4).Result.AsBoolean);
            Assert.True(TDelfForms.FormExists(Pkg, Root, "1", 2));
            TDelfInterface.GetInstance().SetDelfStates(Pkg, 0);
            Assert.False(TDelfForms.FormExists(Pkg, Root, "1", 2));
            Assert.False(TDelfForms.FormExists(Pkg, Root, "1", 3));
            Assert.True(TDelfForms.FormExists(Pkg, Root, "1", 4));

            // -1 deletes every instance; 0 is refused with a caution.
            Assert.Equal(0, Call("DeleteForm", 256, "1", 3, 0).Result.AsInteger);
            Assert.Equal("10338 DeleteForm", Messages.Last);
            Call("DeleteForm", 256, "1", 3, -1);
            // MaxInstance gives -1 once no instance of the form is left.
            Assert.Equal(-1, TDelfForms.MaxInstance(Pkg, Root, "1"));
        }

        [Fact]
        public void A_text_becomes_a_date_only_when_it_is_a_calendar_date()
        {
            // ShortDateFormat is process-wide, so it is set to a known day.month.year pattern and
            // restored in finally.
            string Format = Borland.Vcl.Units.SysUtils.ShortDateFormat;
            Borland.Vcl.Units.SysUtils.ShortDateFormat = "dd.mm.yyyy";
            try
            {
                TBinParamObj Date = Call("StringToDate", 256, "05.03.2024").Result;
                Assert.Equal(TBinParamObj.vtDate, Date.ValueType);
                Assert.Equal(new DateTime(2024, 3, 5), (DateTime)Date.Value.VDate);
                // A day that does not exist in its month gives vtNothing rather than a rolled-over
                // date, as does a param that is not text.
                Assert.Equal(TBinParamObj.vtNothing, Call("StringToDate", 256, "31.02.2024").Result.ValueType);
                Assert.Equal(TBinParamObj.vtNothing, Call("StringToDate", 3, 5).Result.ValueType);
            }
            finally
            {
                Borland.Vcl.Units.SysUtils.ShortDateFormat = Format;
            }
        }

        [Fact]
        public void Enable_undo_puts_the_package_in_undo_state_and_marks_the_time()
        {
            // The marked time is reset first so the check below shows that EnableUndo set it.
            TDelfInterface.GetInstance().DelfMarkedUndoTime = DateTime.MinValue;
            Assert.True(Call("EnableUndo", 11, true).Result.AsBoolean);
            // The undo state is one flag in the package's state set, tested with a bit mask.
            Assert.NotEqual(0, (int)(TDelfInterface.GetInstance().GetDelfStates(Pkg) & TDelfInterfaceStateSet.disDelfUndoState));
            DateTime Marked = TDelfInterface.GetInstance().DelfMarkedUndoTime;
            Assert.NotEqual(DateTime.MinValue, Marked);
            Assert.Equal(Environment.UserName, Call("GetUserId", 11, false).Result.AsString);
        }

        [Fact]
        public void A_pdf_file_named_without_a_folder_opens_from_the_program_folder_in_the_registered_reader()
        {
            // A shell script in a fresh temp folder serves as the reader: it writes its first
            // argument to args.txt, so the test can see which path was opened.
            string Dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pdfreader" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(Dir);
            string Reader = System.IO.Path.Combine(Dir, "reader.sh"), Out = System.IO.Path.Combine(Dir, "args.txt");
            System.IO.File.WriteAllText(Reader, "#!/bin/sh\necho \"$1\" > '" + Out + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Reader).WaitForExit();
            const string Key = @"Software\Microsoft\Windows\CurrentVersion\App Paths\AcroRd32.exe";
            try
            {
                // Before the App Paths key exists under the current user, no reader is reported.
                Assert.False(Call("IsPdfReaderInstalled").Result.AsBoolean);
                using (Microsoft.Win32.RegistryKey K = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Key))
                    K.SetValue("", Reader);
                Assert.True(Call("IsPdfReaderInstalled").Result.AsBoolean);
                Assert.True(Call("OpenPdfFile", 256, "Guide.pdf").Result.AsBoolean);
                // The reader runs as a separate process, so the test polls up to 100 times at 50
                // ms for its output, then waits a little more for the write to finish.
                for (int I = 0; I < 100 && !System.IO.File.Exists(Out); I++)
                    System.Threading.Thread.Sleep(50);
                System.Threading.Thread.Sleep(100);
                // A bare file name is expected to be resolved against the program folder before it
                // is handed to the reader.
                Assert.Equal(System.IO.Path.Combine(CyveviaSystemTypes.TMEPGlobal.ProgramPath, "Guide.pdf"), System.IO.File.ReadAllText(Out).Trim());
            }
            finally
            {
                // With false, DeleteSubKeyTree does not throw on a missing key, so cleanup works
                // even if the test failed before creating it.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Key, false);
                System.IO.Directory.Delete(Dir, true);
            }
        }
    }
}
