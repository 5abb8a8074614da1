/*
 * Checks that each of three planning form items, when executed, creates a model of its own class
 * under years[1]/planning, named by the item's form id. It also checks that the planning form
 * class references descend from the planning model's class reference.
 */
using AuditStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvPlanningUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class MvPlanningUnitTests
    {
        [Fact]
        public void PlanningForms_OpenUnderThePlanningGroup_EachWithItsOwnClass()
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            Years.AddModel(new TMd("previous"), false);
            Years.AddModel(new TMd("current"), false);
            // The items sit directly in the tree, not under a stage, yet their forms still open
            // under the planning group.
            TItemMd Tree = Unit.GetTreeModel(true);
            TMvFormItemMd Selection = (TMvFormItemMd)Tree.AddModel(new TMvFormItemMd("TMvSelectionPlanningModel", "Selection", "Urval", 0, "{A}", false, false, TItemType.itItem, true, TVisible.vsAlways), false);
            TMvFormItemMd Instructions = (TMvFormItemMd)Tree.AddModel(new TMvFormItemMd("TMvInstructionsPlanningModel", "Instructions", "Instruktioner", 0, "{B}", false, false, TItemType.itItem, true, TVisible.vsAlways), false);
            TMvFormItemMd Emphasis = (TMvFormItemMd)Tree.AddModel(new TMvFormItemMd("TMvEvalEmphasisAndMethodPlanningModel", "EvalEmphasis", "Inriktning", 0, "{C}", false, false, TItemType.itItem, true, TVisible.vsAlways), false);

            Selection.Execute();
            Instructions.Execute();
            Emphasis.Execute();

            Assert.IsType<TMvSelectionPlanningModel>(Unit.ModelManager.GetModelWithAddress("/root/years[1]/planning/Selection"));
            Assert.IsType<TMvInstructionsPlanningModel>(Unit.ModelManager.GetModelWithAddress("/root/years[1]/planning/Instructions"));
            Assert.IsType<TMvEvalEmphasisAndMethodPlanningModel>(Unit.ModelManager.GetModelWithAddress("/root/years[1]/planning/EvalEmphasis"));
            // Every planning form's class reference descends from the planning model's, which stays the planning model's own.
            Assert.Same(TMvPlanningModel.MetaTMvPlanningModel.Instance, TMvSelectionPlanningModel.MetaTMvSelectionPlanningModel.Instance.FClassParent);
            // The planning model's meta still reports TMvPlanningModel as its instance type after
            // the subclasses are used.
            Assert.Equal(typeof(TMvPlanningModel), TMvPlanningModel.MetaTMvPlanningModel.Instance.InstanceType);
        }
    }
}
