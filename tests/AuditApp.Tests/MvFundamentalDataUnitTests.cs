/*
 * Tests the fundamental data form as it opens from the navigation tree, together with the helpers
 * that read and write it. NewUnit builds a file with a current and a previous year, adds the
 * form's tree item and executes it. That places a TMvFundamentalDataModel at
 * /root/years[1]/fundamentaldata/fundamental data, with its preset grids and top panel models. The
 * static helpers of TMvFundamentalDataModel, TCompData and TMvUtil then reach that form through
 * the unit alone. TRegisterError is a shared instance that the audit checks fill and clear. The
 * static constructor points the settings file at a temporary folder before any test runs.
 */
using System;
using AuditStorageUnit;
using CompDataUnit;
using DocumentValidationRecordStreamUnit;
using ErrorRegistrationUnit;
using MvFundamentalDataUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using TopPanelFrameUnit;
using Xunit;

namespace AuditApp.Tests
{
    public class MvFundamentalDataUnitTests
    {
        const string FormGuid = "{8E1C1A52-0F3B-4C53-9C2E-6C0F7F3A2B11}";

        static MvFundamentalDataUnitTests()
        {
            // The settings file goes to the user's configuration folder; keep it in a folder of the tests.
            if (Environment.GetEnvironmentVariable("XDG_CONFIG_HOME") == null)
            {
                // A unique folder is made for each run, and it is only used when the environment
                // gives no configuration folder of its own.
                string Dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "auditapp-tests-" + Guid.NewGuid().ToString("N"));
                System.IO.Directory.CreateDirectory(Dir);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            }
        }

        // A file with its current year and the fundamental data form in its tree, opened as the tree opens it.
        static TAuditStorageUnit NewUnit(out TMvFundamentalDataModel Form)
        {
            TAuditStorageUnit Unit = new TAuditStorageUnit();
            Unit.ModelManager.Model = new TMd("root");
            TMd Years = Unit.ModelManager.Model.AddModel(new TMd("years"), false);
            Years.AddModel(new TMd("current"), false);
            Years.AddModel(new TMd("previous"), false);
            // The caption given here becomes the top panel caption. The number 3 is the guide
            // number whose customer text becomes the form's guide text, as the last test shows.
            TMvFormItemMd Item = (TMvFormItemMd)Unit.GetTreeModel(true).AddModel(new TMvFormItemMd("TMvFundamentalDataModel", "fundamental data", "Grunddata", 3, FormGuid, false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways), false);
            // Executing the item creates the form model in the unit's tree, and GetAuditFormMd
            // hands it back.
            Item.Execute();
            Form = (TMvFundamentalDataModel)Item.GetAuditFormMd();
            return Unit;
        }

        static TGridMd Grid(TMvFundamentalDataModel Form, string Id)
        {
            return (TGridMd)Form.FindModel(Id, false);
        }

        static string Str(TGridMd Grid, int Col, int Row)
        {
            return ((TStrMd)Grid.GetCell(Col, Row)).Value;
        }

        [Fact]
        public void FundamentalData_OpensFromTheTree_WithItsFieldsGridsAndTopPanel()
        {
            TAuditStorageUnit Unit = NewUnit(out TMvFundamentalDataModel Form);

            Assert.Same(Form, Unit.ModelManager.GetModelWithAddress("/root/years[1]/fundamentaldata/fundamental data"));
            // The form's tree item leads back to the unit that holds it.
            Assert.Same(Unit, TMvUtil.GetAppStorageUnitFromModel(Form.ItemMd));
            Assert.Same(Form, TMvFundamentalDataModel.GetFundamentalModel(TMvFundamentalDataModel.Meta.Instance, Form.ItemMd));
            Assert.Same(Form.FindModel("investments", false), TMvFundamentalDataModel.GetInvestmentGrid(Unit));

            TGridMd Investments = Grid(Form, "investments");
            // The investments grid opens with five preset kinds in its first column.
            Assert.Equal(new[] { "A-andele", "B-andele", "C-andele", "Andre andele", "Kapitalandele" }, new[] { Str(Investments, 0, 0), Str(Investments, 0, 1), Str(Investments, 0, 2), Str(Investments, 0, 3), Str(Investments, 0, 4) });
            TGridMd Establish = Grid(Form, "establishlist-endless");
            Assert.Equal(5, Establish.RowCount());
            Assert.Equal("Skatteregnskab", Str(Establish, 0, 3));
            Assert.Equal(1, Grid(Form, "realowners").RowCount());

            // The top panel's models: the caption, the guide text and the three signatures.
            Assert.Equal("Grunddata", ((TStrMd)Form.FindModel(TTopPanel_Frame.cCaption, false)).Value);
            Assert.NotNull(Form.FindModel(TTopPanel_Frame.cGuideText, false));
            foreach (string Id in new[] { "approved-by-sign", "approved-by-audit-position", "approved-by-client-date" })
                Assert.NotNull(Form.FindModel(Id, false));

            ((TStrMd)Form.FindModel("corporate-idno-edit", false)).Value = "556677-8899";
            ((TStrMd)Form.FindModel("company-type-combo", false)).Value = "Aktieselskab";
            // Values written into the form's fields are what TCompData reads back for the unit.
            Assert.Equal("556677-8899", TCompData.GetCompanyIdNo(Unit));
            Assert.Equal("Aktieselskab", TCompData.GetCompanyType(Unit));
            // Once a company type is set, the check for a missing company returns false.
            Assert.False(TMvFundamentalDataModel.TestIfCompanyNOTChoosen(Unit));
        }

        [Fact]
        public void TopPanel_ShowsTheCaptionAndOnlyTheSignaturesAsked()
        {
            TAuditStorageUnit Unit = NewUnit(out TMvFundamentalDataModel Form);
            ((TStrMd)Form.FindModel("approved-by-sign", false)).Value = "ABC";

            TTopPanel_Frame Panel = new TTopPanel_Frame(null);
            // Init returns the panel height and also sets it on the frame. The last argument asks
            // for the signature labels.
            int Height = Panel.Init(Unit, Form, true);
            Assert.Equal("Grunddata", Panel.CaptionLabel.Caption);
            Assert.Equal("ABC", Panel.SignLabels[0].Caption);
            Assert.Equal(Height, Panel.Height);

            TTopPanel_Frame Bare = new TTopPanel_Frame(null);
            // Without signatures the panel is lower and its sign labels are never created.
            Assert.True(Bare.Init(Unit, Form, false) < Height);
            Assert.Null(Bare.SignLabels[0]);
        }

        [Fact]
        public void Owners_AreMatchedByIdAndOldOrBlankRowsRemoved()
        {
            TAuditStorageUnit Unit = NewUnit(out TMvFundamentalDataModel Form);
            TMvFundamentalDataModel.Meta Meta = TMvFundamentalDataModel.Meta.Instance;
            TGridMd RealOwners = Grid(Form, "realowners");

            // The blank row the form starts with goes; then one owner is added, and the same id updates its row.
            TMvFundamentalDataModel.SetEmptyRealOwner(Meta, Unit);
            // The form's blank starting row is removed, which leaves an empty grid.
            Assert.Equal(0, RealOwners.RowCount());
            TMvFundamentalDataModel.SetRealOwner(Meta, Unit, "R1", "Anna", "Berg", "1", "Gatan 1", "111 11", "Stad", "SE", new DateTime(2020, 1, 1), new DateTime(2023, 6, 30), false);
            // A 0 passed as the end date means none, which later reads as "".
            TMvFundamentalDataModel.SetRealOwner(Meta, Unit, "R2", "Bo", "Ek", "2", "Vägen 2", "222 22", "By", "SE", new DateTime(2021, 1, 1), 0, true);
            TMvFundamentalDataModel.SetRealOwner(Meta, Unit, "R1", "Anna", "Lind", "1", "Gatan 3", "111 11", "Stad", "SE", new DateTime(2020, 1, 1), new DateTime(2023, 6, 30), false);
            // The second R1 call updates its row in place: two owners give two rows, with first
            // and last name joined in column 1 and the address replaced.
            Assert.Equal(2, RealOwners.RowCount());
            Assert.Equal("Anna Lind", Str(RealOwners, 1, 0));
            Assert.Equal("Gatan 3", Str(RealOwners, 3, 0));
            // The last argument of SetRealOwner lands in column 11, and it is true only for R2.
            Assert.True(((TBoolMd)RealOwners.GetCell(11, 1)).Value);

            // An owner whose time ended before the financial year is dropped; one without an end date stays.
            TMvFundamentalDataModel.DeleteOldRealOwner(Meta, Unit, new DateTime(2024, 1, 1));
            // R1's end date lies before the given year start, so only R2 remains, now at row 0.
            Assert.Equal(1, RealOwners.RowCount());
            Assert.Equal("R2", Str(RealOwners, 0, 0));
            // The grid as the print units read it: rows from 1, a date not given written as "".
            Assert.Same(RealOwners, TMvUtil.GetGridModel(Unit, "/root/years[1]/fundamentaldata/fundamental data/realowners"));
            Assert.Same(RealOwners, TMvUtil.GetModel(Unit, "/root/years[1]/", "fundamentaldata/fundamental data/realowners"));
            // The TMvUtil readers take a column id and a row counted from 1.
            Assert.Equal("Bo Ek", TMvUtil.GetGridCellStrValue(RealOwners, "name", 1));
            Assert.Equal("", TMvUtil.GetGridCellDateValue(TMvUtil.TDateStyle.dsShortDate, RealOwners, "enddate", 1));
            // The date is formatted in short date style, whose form varies, so only the year is
            // checked.
            Assert.Contains("2021", TMvUtil.GetGridCellDateValue(TMvUtil.TDateStyle.dsShortDate, RealOwners, "startdate", 1));

            // Legal owners: a known id updates the row (its dates kept), a new one gets its own row.
            TMvFundamentalDataModel.SetLegalOwner(Meta, Unit, "L1", "Bolaget AB", "556000-0001", "A", 100, 100, new DateTime(2019, 1, 1), 0);
            TGridMd Stock = Grid(Form, "stock-and-shareholders");
            // The blank starting row stays at index 0, so L1 goes in at row 1.
            Assert.Equal(2, Stock.RowCount());
            Assert.Equal("Bolaget AB", Str(Stock, 1, 1));
            Assert.Equal(100, ((TIntMd)Stock.GetCell(4, 1)).Value);
            // Named again: the date the row lacks is filled in, the one it has is kept.
            TMvFundamentalDataModel.SetLegalOwner(Meta, Unit, "L1", "Bolaget AB", "556000-0001", "A", 100, 100, new DateTime(2020, 1, 1), new DateTime(2024, 6, 30));
            Assert.Equal(new DateTime(2019, 1, 1), (DateTime)((TDateMd)Stock.GetCell(6, 1)).Value);
            Assert.Equal(new DateTime(2024, 6, 30), (DateTime)((TDateMd)Stock.GetCell(7, 1)).Value);
            // Owners the bureau no longer names go, and so does the blank row the form starts with.
            Borland.Vcl.TStringList Named = new Borland.Vcl.TStringList();
            Named.Add("L1");
            TMvFundamentalDataModel.RemoveDeletedBureauLegalOwners(Meta, Unit, Named);
            // The blank row and any id not in Named are removed, which leaves L1 at row 0.
            Assert.Equal(1, Stock.RowCount());
            Assert.Equal("L1", Str(Stock, 0, 0));

            // Persons with signing rights and owners go in the last row, which is followed by a new empty one.
            TMvFundamentalDataModel.SetOwner_Person(Unit, "Cia", "Holm", "3", "Ordförande", new DateTime(2018, 1, 1), 0);
            TGridMd Owners = Grid(Form, "owners");
            // The new person plus the empty row after it make two rows.
            Assert.Equal(2, Owners.RowCount());
            Assert.Equal("Cia Holm", Str(Owners, 0, 0));
            Assert.Equal("", Str(Owners, 0, 1));
        }

        [Fact]
        public void AuditErrors_AreRegisteredUntilMended_AndOpenTheForm()
        {
            TAuditStorageUnit Unit = NewUnit(out TMvFundamentalDataModel Form);
            // The register is one shared instance, so it is emptied before the checks and again at
            // the end.
            TRegisterError Register = TRegisterError.GetInstance();
            Register.RemoveAllErrors();

            TMvFundamentalDataModel.AuditErrorsControles(Unit);
            // A fresh file gives two entries: the first for the missing financial year, the second
            // a warning linked to the form by its id.
            Assert.Equal(2, Register.ErrorCount);
            Assert.Equal("Regnskabsår mangler.", Register.get_Errors(0).ErrorText);
            Assert.Equal(TValidationControlType.vcWarning, Register.get_Errors(1).ControlType);
            Assert.Equal("fundamental data", Register.get_Errors(1).FormId);

            // Checking again after the company got its number and a financial year clears both entries, not adds.
            ((TStrMd)Form.FindModel("corporate-idno-edit", false)).Value = "556677-8899";
            TMvFundamentalDataModel.AuditErrorsControles(Unit);
            // Running the check again replaces the register's entries, so only the financial year
            // error remains.
            Assert.Equal(1, Register.ErrorCount);
            Unit.FinancialYears.AddFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            // A start date reads back as year-month-day text, and a year that does not exist gives
            // "".
            Assert.Equal("2024-01-01", TCompData.GetStartFinancialYear(Unit, 1));
            Assert.Equal("", TCompData.GetEndFinancialYear(Unit, 2));
            TMvFundamentalDataModel.AuditErrorsControles(Unit);
            Assert.Equal(0, Register.ErrorCount);

            // An error's link opens its form's data, also when the form had not been opened yet.
            ((TStrMd)Form.FindModel("corporate-idno-edit", false)).Value = "";
            TMvFundamentalDataModel.AuditErrorsControles(Unit);
            // Removing the form from the tree means the error's link has to create the form again.
            Unit.ModelManager.GetModelWithAddress("/root/years[1]/fundamentaldata").ExtractModel(Form);
            Assert.Null(Unit.ModelManager.GetModelWithAddress("/root/years[1]/fundamentaldata/fundamental data"));
            // Executing the error rebuilds the form model at its address.
            Register.get_Errors(0).Execute();
            Assert.IsType<TMvFundamentalDataModel>(Unit.ModelManager.GetModelWithAddress("/root/years[1]/fundamentaldata/fundamental data"));
            Register.RemoveAllErrors();
        }
            [Fact]
        public void CompanyData_IsReadAndWrittenInTheFundamentalData()
        {
            TAuditStorageUnit Unit = NewUnit(out TMvFundamentalDataModel Form);
            ((TStrMd)Form.FindModel("firmname-edit", false)).Value = "Bolaget AB";
            ((TStrMd)Form.FindModel("address-town-edit", false)).Value = "Lund";
            Assert.Equal("Bolaget AB", TCompData.GetFirmName(Unit));
            Assert.Equal("Lund", TCompData.GetFirmAddress_Town(Unit));
            // A field that was never written reads as "".
            Assert.Equal("", TCompData.GetFirmAddress_Street(Unit));

            TCompData.SetFileImport_FileName(Unit, "bokslut.se");
            TCompData.SetFileImport_DateOfFileImport(Unit, new DateTime(2025, 2, 3));
            TCompData.SetClosingAccFileImport_ExecutedByBK(Unit, true);
            Assert.Equal("bokslut.se", TCompData.GetFileImport_FileName(Unit));
            Assert.Equal(new DateTime(2025, 2, 3), (DateTime)TCompData.GetFileImport_DateOfFileImport(Unit));
            // The executed-by flag is stored in a boolean model on the form, under its own id.
            Assert.True(((TBoolMd)Form.FindModel("closing-acc_rowmanager-file-import-executedbybk", false)).Value);

            Unit.FinancialYears.AddFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            Assert.Equal(1, TCompData.GetFinancialYearCount(Unit));
            Assert.Equal(new DateTime(2024, 12, 31), (DateTime)TCompData.GetEndFinancialYearTDateTime(Unit, 1));
            // A second financial year does not exist, so its start date value is 0.
            Assert.Equal(0, TCompData.GetStartFinancialYearTDateTime(Unit, 2).Value);

            // A file without fundamental data gives empty values and takes no writes.
            TAuditStorageUnit Empty = new TAuditStorageUnit();
            Empty.ModelManager.Model = new TMd("root");
            // The unit has no fundamental data, so the write is ignored and the read gives "".
            TCompData.SetFileImport_FileName(Empty, "x.se");
            Assert.Equal("", TCompData.GetFileImport_FileName(Empty));
        }
            [Fact]
        public void GuideText_IsTheCustomersOwnTextForTheFormsGuideNumber()
        {
            CYVEVIASettingsUnit.TMEPSettings Settings = CYVEVIASettingsUnit.TMEPSettings.GetInstance();
            // The key pairs the form's section name with its guide number 3, and it is written
            // before the form opens so the form picks it up.
            Settings.WriteString(CustMsgUnit.TCustomerOverrideMsg.cSection, "Fundamentaldata_3", "Fyll i bolagets grunddata.", false);
            try
            {
                NewUnit(out TMvFundamentalDataModel Form);
                Assert.Equal("Fyll i bolagets grunddata.", ((TStrMd)Form.FindModel(TTopPanel_Frame.cGuideText, false)).Value);
                // A guide number with no customer text gives "".
                Assert.Equal("", CustMsgUnit.TCustomerOverrideMsg.GetMsg(CustMsgUnit.TCustomerOverrideMsg.hl.rlsFundamentaldata, 4));
            }
            finally
            {
                // The text is written back as empty so that forms opened by other tests get no
                // guide text.
                Settings.WriteString(CustMsgUnit.TCustomerOverrideMsg.cSection, "Fundamentaldata_3", "", false);
            }
        }
    }
}
