using System.Collections.Generic;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using CYVEVIAMessagesUnit.Interface;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvViewUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>056's model-bound view controls on a view (TView) over a model manager.</summary>
    [Collection("VCL forms")]
    public class MvModelViewControlsUnitTests
    {
        class MessageRecorder : IMEPMessages
        {
            public readonly List<string> Errors = new List<string>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Errors.Add(Text); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { return default(TAskMsgResult); }
        }

        static TModelManager NewManager()
        {
            TModelManager M = new TModelManager(null);
            TMd Root = new TMd("root");
            Root.AddModel(new TStrMd("name", "Acme"), false);
            Root.AddModel(new TIntMd("staff", 12), false);
            Root.AddModel(new TBoolMd("listed", false, true), false);
            M.Model = Root;
            return M;
        }

        static TView NewView(TModelManager M)
        {
            TView View = new TView(null);
            View.ModelManager = M;
            View.BaseAddress = "/root";
            return View;
        }

        [Fact]
        public void StrMvEditShowsItsModelAndWritesTheTypedTextBack()
        {
            TModelManager M = NewManager();
            TView View = NewView(M);
            TStrMvEdit Edit = new TStrMvEdit(null);
            TStrMvEdit Other = new TStrMvEdit(null);
            try
            {
                Edit.View = View;
                Edit.Address = "name";
                Assert.Equal("Acme", Edit.Text);

                ((TStrMd)M.GetModelWithAddress("/root/name")).Value = "Beta";
                Assert.Equal("Beta", Edit.Text);

                Edit.SetFocus();
                Edit.Text = "Gamma";
                Assert.Equal("Beta", ((TStrMd)M.GetModelWithAddress("/root/name")).Value);
                Other.SetFocus();
                Assert.Equal("Gamma", ((TStrMd)M.GetModelWithAddress("/root/name")).Value);
            }
            finally
            {
                Edit.Free();
                Other.Free();
            }
        }
    }
}
