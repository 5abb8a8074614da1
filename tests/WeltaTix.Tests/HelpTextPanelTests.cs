using System.Collections.Generic;
using MvModelUnit;
using WeltaTix.Controls.Panels.ViewModel;
using WeltaTix.Model;
using Xunit;

namespace WeltaTix.Tests
{
    public class HelpTextPanelTests
    {
        [Fact]
        public void TheHelpTextPanelEditsTheFormsMemoAndFollowsChangesToTheForm()
        {
            // The form below the document's root, as the program holds it.
            TMd Root = new TMd("root");
            TMd Form = Root.AddModel(new TMd("documentation-guide"), false);
            TStrMd Memo = (TStrMd)Form.AddModel(new TStrMd("helptext-memo", "Read the guide."), false);
            TStrMd Other = (TStrMd)Form.AddModel(new TStrMd("conclusion", ""), false);

            HelpTextPanelVM Vm = new HelpTextPanelVM(new TMdBase { Model = Form });
            List<string> Raised = new List<string>();
            Vm.PropertyChanged += (s, e) => Raised.Add(e.PropertyName);

            Assert.Equal("Read the guide.", Vm.HelpText);
            Vm.HelpText = "Edited.";
            Assert.Equal("Edited.", Memo.Value);

            // a change elsewhere in the form is told to the view as well
            Raised.Clear();
            Other.Value = "Done";
            Assert.Contains("HelpText", Raised);
        }
    }
}
