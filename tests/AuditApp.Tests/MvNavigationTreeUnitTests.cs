/*
 * Tests the navigation tree of an audit storage unit. NewUnit builds a model whose years node
 * holds previous and current, plus a tree with a planning stage that holds one form item.
 * Executing a form item creates its form model under years[1] and a group path, with the class
 * chosen by the item's model class name, and the new model links back to its item. Items are found
 * by Guid, stage text, form id, model class and command name, some of these regardless of case. A
 * save and load through the model manager keeps the tree and the opened form.
 */
using AuditStorageUnit;
using MvCompanyDescriptionUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using NavigationViewTypesUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class MvNavigationTreeUnitTests
    {
        const string StageGuid = "{505E8DFB-F993-4C72-A7A5-325DCA143C3D}";
        const string FormGuid = "{DC2DB2C1-7414-4C91-B00A-C7FDB9E41FFF}";

        // A file with its current year and a tree: a planning stage holding the information system form.
        static TAuditStorageUnit NewUnit()
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            Years.AddModel(new TMd("previous"), false);
            Years.AddModel(new TMd("current"), false);
            // GetTreeModel(true) creates the tree when the unit has none; with false, a unit
            // without a tree gives null.
            TItemMd Stage = (TItemMd)Unit.GetTreeModel(true).AddModel(new TItemMd(StageGuid, "Planering", TItemType.itItem, TVisible.vsAlways), false);
            // The stage is tagged with the planning stage's text, which
            // FindProgramOrStageItemFromText matches later.
            Stage.ActiveStageStr = TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asPlane);
            Stage.AddModel(new TMvFormItemMd("TInformationSystemCompanyDescriptionModel", "information-system", "Informationssystem", 0, FormGuid, false, false, TItemType.itFormWithAddress, true, TVisible.vPinVisible), false);
            return Unit;
        }

        [Fact]
        public void FormItem_OpensItsFormData_UnderTheYearAndGroup()
        {
            TAuditStorageUnit Unit = NewUnit();
            // The Guid is looked up in lower case and still finds the item.
            TMvFormItemMd Item = (TMvFormItemMd)TItemMd.FindItemMdFromGuid(FormGuid.ToLowerInvariant(), Unit);

            Assert.Equal("/root/years[1]/company-description/information-system", Item.GetMvAddress());
            // No form data exists before the item is executed.
            Assert.Null(Item.GetAuditFormMd());

            Item.Execute();

            TMd Form = Unit.ModelManager.GetModelWithAddress(Item.GetMvAddress());
            Assert.IsType<TInformationSystemCompanyDescriptionModel>(Form);
            // The new model's ItemMd points back to the item, and FormDataNeeded returns this
            // existing model instead of creating another.
            Assert.Same(Item, ((TInformationSystemCompanyDescriptionModel)Form).ItemMd);
            Assert.Same(Form, Item.FormDataNeeded());
            // The static lookup from year address and form name reaches the same instance.
            Assert.Same(Form, TInformationSystemCompanyDescriptionModel.GetCompanyDescriptionModel(Unit, "/root/years[1]", "information-system"));
        }

        [Fact]
        public void FormItem_OfAnUnregisteredClassOrWithoutItsYear_Throws()
        {
            TAuditStorageUnit Unit = NewUnit();
            TItemMd Stage = TItemMd.FindItemMdFromGuid(StageGuid, Unit);
            TMvFormItemMd Item = (TMvFormItemMd)Stage.AddModel(new TMvFormItemMd("TNoSuchModel", "none", "Ingen", 0, "{1}", false, false, TItemType.itItem, true, TVisible.vsAlways), false);

            // A class name with no registered model makes FormDataNeeded throw, and nothing is
            // left at the item's address.
            Assert.Throws<System.Exception>(() => Item.FormDataNeeded());
            Assert.Null(Unit.ModelManager.GetModelWithAddress("/root/years[1]/none"));

            // A file without the current year gets no form data either.
            TAuditStorageUnit NoYear = new TAuditStorageUnit();
            // This unit has a tree but no years, so FormDataNeeded throws and no years[1] is
            // created.
            NoYear.InsertTreeModel().AddModel(new TMvFormItemMd("TMvSelectionPlanningModel", "Selection", "Urval", 0, "{S}", false, false, TItemType.itItem, true, TVisible.vsAlways), false);
            Assert.Throws<System.Exception>(() => TMvFormItemMd.FindMvForm(NoYear.GetTreeModel(false), "Selection").FormDataNeeded());
            Assert.Null(NoYear.ModelManager.Model.FindModel("years[1]", true));
        }

        [Fact]
        public void Tree_FindsItemsByStageFormIdAndModelClass()
        {
            TAuditStorageUnit Unit = NewUnit();
            TItemMd Tree = Unit.GetTreeModel(false);

            // The stage is found from the text its ActiveStageStr was set to; another stage's text
            // finds nothing.
            Assert.Equal(StageGuid, TItemMd.FindProgramOrStageItemFromText(Tree, TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asPlane)).Id);
            Assert.Null(TItemMd.FindProgramOrStageItemFromText(Tree, TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asConclusion)));
            // The form id matches regardless of case.
            Assert.Equal(FormGuid, TMvFormItemMd.FindMvForm(Tree, "Information-System").Id);
            Assert.Equal(FormGuid, TMvFormItemMd.FindFormItemMd(TMvFormItemMd.fq.bpe, "TInformationSystemCompanyDescriptionModel", Tree).Id);
            // No item names this class, so the lookup gives null.
            Assert.Null(TMvFormItemMd.FindMvForm_FromModelClass(Tree, "TMvAssignmentEntryModel"));
            Assert.Null(TItemMd.FindItemMdFromGuid("{00000000-0000-0000-0000-000000000000}", Unit));

            Tree.AddModel(new TCommandItemMd("{C}", "Saldobalans", "ShowAccountBalanceView"), false);
            // Command names also match regardless of case.
            Assert.Equal("{C}", TCommandItemMd.FindItemMdFromCommandName("showaccountbalanceview", Unit).Id);
            Assert.Null(TCommandItemMd.FindItemMdFromCommandName("ShowImportControlView", Unit));
        }

        [Fact]
        public void Item_IsVisibleOnlyForTheUnitWhoseTreeHoldsIt()
        {
            TAuditStorageUnit Unit = NewUnit();
            TItemMd Item = TItemMd.FindItemMdFromGuid(FormGuid, Unit);

            // Visible only for the unit whose tree holds the item; another unit or null gives
            // false.
            Assert.True(Item.GetVisible(Unit));
            Assert.False(Item.GetVisible(new TAuditStorageUnit()));
            Assert.False(Item.GetVisible(null));
            Assert.Null(new TAuditStorageUnit().GetTreeModel(false));
        }
    
        [Fact]
        public void TreeAndOpenedForms_AreKeptInTheFile()
        {
            TAuditStorageUnit Unit = NewUnit();
            TItemMd Tree = Unit.GetTreeModel(false);
            Tree.AddModel(new TCommandItemMd("{C}", "Saldobalans", "ShowAccountBalanceView"), false);
            ((TMvFormItemMd)TItemMd.FindItemMdFromGuid(FormGuid, Unit)).Execute();
            System.IO.MemoryStream Saved = new System.IO.MemoryStream();
            // The whole manager is written to memory, then read into a fresh unit after the stream
            // is rewound.
            Unit.ModelManager.SaveToStream("1", new Borland.Vcl.TStream(Saved));

            TAuditStorageUnit Read = new TAuditStorageUnit();
            Saved.Position = 0;
            Read.ModelManager.LoadFromStream("1", new Borland.Vcl.TStream(Saved));

            TMvFormItemMd Item = (TMvFormItemMd)TItemMd.FindItemMdFromGuid(FormGuid, Read);
            Assert.Equal("Informationssystem", Item.Caption);
            Assert.Equal("TInformationSystemCompanyDescriptionModel", Item.ModelClassName);
            Assert.Equal(TItemType.itFormWithAddress, Item.ItemType);
            Assert.Equal(TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asPlane), ((TItemMd)Item.Owner).ActiveStageStr);
            Assert.Equal("ShowAccountBalanceView", TCommandItemMd.FindItemMdFromCommandName("ShowAccountBalanceView", Read).CommandName);
            // The form opened before saving comes back with the file, so GetAuditFormMd finds it
            // without a new Execute.
            Assert.IsType<TInformationSystemCompanyDescriptionModel>(Item.GetAuditFormMd());
        }
    }
}
