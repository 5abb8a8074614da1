/*
 * Drives the model manager of a storage unit against a small loaded form package. Models are
 * inserted or loaded from a template file, and their fields are read and written through addresses
 * built from each model's root id, form id and instance. The external functions the manager
 * registers are called by name with packed parameters. Dispose destroys every manager the test
 * created, resets the message interface and the package's state flags, unloads the package and
 * deletes the temporary directory, so tests that mute the package or swap the message interface
 * leave nothing behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cyvevia.Engines.Delf.Api;
using Cyvevia.Engines.Delf.Base;
using DelfAddressUnit;
using DelfAttributesUnit;
using DelfExternalFunctionUnit;
using DelfFormsUnit;
using DelfInterfaceUnit;
using DelfModelManagerUnit;
using DelfModelUnit;
using DelfTemplateManagerUnit;
using DelfTypesUnit;
using DelfViewUnit;
using PelviZo;
using Xunit;
using DelfType = Cyvevia.Engines.Delf.Base.Type;
using Path = System.IO.Path;

namespace AuditApp.Tests
{
    /// <summary>A storage unit's Delf forms through their model manager: models filled from a template, and the form code's model-manager functions.</summary>
    public class DelfModelManagerTests : IDisposable
    {
        const string Pkg = "ModelPkg";
        readonly string FDir = Path.Combine(Path.GetTempPath(), "delfmodel" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every manager made through NewManager is listed here so Dispose can destroy it; a test
        /// that destroys one itself must also remove it from this list.
        /// </summary>
        readonly List<TDelfModelManager> FManagers = new List<TDelfModelManager>();

        /// <summary>
        /// Records the text of every question asked and answers each with Answer; error messages
        /// are ignored.
        /// </summary>
        class Asker : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public CYVEVIAMessagesUnit.TAskMsgResult Answer;
            public List<string> Asked = new List<string>();

            public void ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
            {
            }

            public CYVEVIAMessagesUnit.TAskMsgResult AskMsg(int HelpId, string Text, CYVEVIAMessagesUnit.TAskMsgBtn Buttons, string Action)
            {
                Asked.Add(Text);
                return Answer;
            }
        }

        public DelfModelManagerTests()
        {
            // Form B1 (form id "1"): page sid1 with CurrField and the fields f1 (int) and f2 (string).
            DomKnow Engine = new DomKnow(Pkg);
            Form F = new Form("B1", 5);
            int Page = F.add(new Group("sid1", Group.TagPage));
            F.add(new Attr("CurrField", DelfType.typeInt), Page);
            F.add(new Attr("value", DelfType.typeInt), F.add(new Group("f1", Group.TagField), Page));
            F.add(new Attr("value", DelfType.typeString), F.add(new Group("f2", Group.TagField), Page));
            Engine.addForm(F);
            EngineApi.LoadPackage(Engine);
            Directory.CreateDirectory(FDir);
        }

        public void Dispose()
        {
            foreach (TDelfModelManager Manager in FManagers)
                Manager.Destroy();
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(null);
            TDelfInterface.GetInstance().SetDelfStates(Pkg, 0);
            EngineApi.UnloadPackage(Pkg);
            Directory.Delete(FDir, true);
        }

        TDelfModelManager NewManager()
        {
            TDelfModelManager Result = TDelfModelManager.GetInstance(new TMEPStorageUnit(), Pkg);
            FManagers.Add(Result);
            return Result;
        }

        static IDelfAddress Field(TDelfModel Model, string Field)
        {
            // Addresses the value of a page field of the given model, under the root id of the
            // model's own manager.
            return TDelfAddressFactory.New(Pkg, Model.DelfModelManager.RootId, Model.FormId, Model.Instance, "sid1", "", "", -1, Field, "value", true);
        }

        static TDelfExternalParamAndResult Call(TDelfModel Model, string Name, params object[] TypeAndValue)
        {
            TBinMsgArgObj Msg = new TBinMsgArgObj();
            Msg.BinPath = new TBinPathObj(Pkg, Model.DelfModelManager.RootId, 0, -1, Model.Instance, -1);
            // TypeAndValue holds pairs of type code then value; for example (3, 2, 3, 3) gives two
            // parameters of type 3 with values 2 and 3, and TBinParamObj takes the value first.
            for (int I = 0; I < TypeAndValue.Length; I += 2)
                Msg.BinDataList.Add(new TBinParamObj(TypeAndValue[I + 1], (int)TypeAndValue[I]));
            TDelfExternalParamAndResult P = new TDelfExternalParamAndResult(Msg);
            // Execute must report success; the caller reads the outcome from P.Result.
            Assert.True(TDelfExternalFunctionManager.GetInstance().Execute(Name, P));
            return P;
        }

        [Fact]
        public void A_form_model_filled_from_a_template_is_read_back_through_the_model_manager_of_its_root()
        {
            TDelfModel Source = NewManager().InsertModel("1", 0);
            TDelfAttributes.SetIntAttribute(Field(Source, "f1"), 42);
            TDelfAttributes.SetStringAttribute(Field(Source, "f2"), "filled");
            // Saves the source model's form, with 42 in f1 and "filled" in f2, as a template file
            // in the test directory.
            TDelfTemplateManager.GetInstance(TDelfTemplateManagerClass.Instance).SaveTemplate(FDir, "Mine", "5.2", Pkg, Source.FormAddress);

            TDelfModelManager Target = NewManager();
            // The directory is unique to this test instance, so the only .dft file in it is the
            // one just saved.
            List<TDelfModel> Loaded = Target.LoadTemplate(Directory.GetFiles(FDir, "*.dft")[0]);

            // Finding the manager again by root id must return the very model object LoadTemplate
            // returned.
            TDelfModel Model = TDelfModelManager.FindModelManager(Target.RootId).FindModel("1", 0);
            Assert.Same(Loaded[0], Model);
            Assert.True(TDelfForms.FormExists(Pkg, Target.RootId, "1", 0));
            Assert.Equal(42, TDelfAttributes.GetIntAttribute(Field(Model, "f1")));
            // The string attribute is read back in its quoted form, hence the Trim of the double
            // quotes.
            Assert.Equal("filled", TDelfAttributes.GetAllTypesAttribute(Field(Model, "f2"), true).Trim('"'));
            Assert.Null(TDelfModelManager.FindModelManager(-5));
        }

        [Fact]
        public void The_model_managers_functions_reach_the_view_of_a_form_and_leave_with_the_last_manager()
        {
            TDelfModelManager Manager = NewManager();
            TDelfModel Model = Manager.InsertModel("1", 1);
            TDelfView View = new TDelfView(null, Model);
            // The view is put on page index 1, the page ChangeCurrFld writes to below.
            View.Bridge.SetPageIndex(1);
            Assert.Same(View, Model.GetView());

            // ChangeCurrFld(2, 3): field 2 of row 3 on the view's page becomes the page's current field.
            Assert.True(Call(Model, "ChangeCurrFld", 3, 2, 3, 3).Result.AsBoolean);
            // The current field packs the field number in the low 16 bits and the row above them:
            // 2 + (3 << 16) = 196610.
            Assert.Equal(2 + (3 << 16), TDelfAttributes.GetIntAttribute(TDelfAddressFactory.New(Pkg, Manager.RootId, "1", 1, 1, "CurrField", true)));
            // No date is chosen on the view's date panel: the date given comes back.
            Assert.Equal("2024-02-03", Call(Model, "DateFromDatepanel", 256, "1", 256, "2024-02-03").Result.AsString);

            // Destroying the only manager unregisters its functions; it is removed from FManagers
            // so Dispose does not destroy it a second time.
            Manager.Destroy();
            FManagers.Remove(Manager);
            Assert.False(TDelfExternalFunctionManager.GetInstance().Exists("ChangeCurrFld"));
        }

        [Fact]
        public void Ask_shows_the_question_unless_the_package_is_mute_or_the_call_says_not_to()
        {
            Asker Messages = new Asker();
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(Messages);
            TDelfModel Model = NewManager().InsertModel("1", 2);

            Messages.Answer = CYVEVIAMessagesUnit.TAskMsgResult.mrCancel;
            // Both questions reach the message interface, and each result follows the answer set
            // just before the call.
            Assert.False(Call(Model, "Ask", 256, "Go on?", 256, "Question", 3, 1).Result.AsBoolean);
            Messages.Answer = CYVEVIAMessagesUnit.TAskMsgResult.mrOK;
            Assert.True(Call(Model, "Ask", 256, "Really?", 256, "Question", 3, 0).Result.AsBoolean);
            Assert.Equal(new[] { "Go on?", "Really?" }, Messages.Asked.ToArray());

            // Mute: the integer form answers OK without asking; the boolean form false stays silent too.
            TDelfInterface.GetInstance().SetDelfStates(Pkg, TDelfInterfaceStateSet.disDelfMuteState);
            Messages.Answer = CYVEVIAMessagesUnit.TAskMsgResult.mrCancel;
            Assert.True(Call(Model, "AskInMuteMode", 256, "Silent?", 256, "Question", 3, 1).Result.AsBoolean);
            Assert.True(Call(Model, "Ask", 256, "Quiet?", 256, "Question", 11, false).Result.AsBoolean);
            Assert.False(Call(Model, "Ask", 256, "Shown?", 256, "Question", 11, true).Result.AsBoolean);
            // Of the three calls made in mute state, only one reached the message interface,
            // raising the count from two to three.
            Assert.Equal(3, Messages.Asked.Count);
        }
    }
}
