/*
 * Builds and edits the data model for a company's fundamental-data form. PageFactory fills a new
 * model with scalar fields, top-panel entries and several grids, some seeded with rows. The static
 * helpers first find the stored model under a first-year key built from the app storage. They then
 * add, update or delete rows in the owners, signatories, shareholders and real-owners grids,
 * matching by id, blankness or end date. Because those helpers cast cells by column position, they
 * depend on the column order PageFactory defines. Two index-to-label lookups and two audit checks
 * complete the form's support code.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using MvUtilsUnit;
using MvModelUnit;
using Borland.Vcl;
using Borland.Vcl.Units;
using CustMsgUnit;
using ErrorRegistrationUnit;
using DocumentValidationRecordStreamUnit;
using MvNavigationTreeUnit;
using TopPanelFrameUnit;
using AuditFormMdUnit;
using NavigationViewTypesUnit;

namespace MvFundamentalDataUnit
{
    [Borland.Delphi.TUnitNameAttribute("MvFundamentalDataUnit")]
    public partial class TMvFundamentalDataModel : TAuditFormMd
    {
        /// <summary>
        /// Compares two strings by ordinal value and treats null as empty, so a null cell value and
        /// "" count as equal in every match and blank-row test below.
        /// </summary>
        private static bool StrEquals(string Left, string Right)
        {
            return string.CompareOrdinal(Left ?? "", Right ?? "") == 0;
        }

        /// <summary>
        /// Adds one labelled, unchecked row to a two-column list grid at GridListAddress inside
        /// aModel, creating the grid first if it is absent. Repeated calls with the same address
        /// therefore reuse the grid and append rows in call order.
        /// </summary>
        internal void EstablishListFactory(TMd aModel, string GridListAddress, string LabelText)
        {
            TGridMd GridList;
            TMd GridModel;
            IAddress AddressGrid = new TAddress();
            AddressGrid.SetPath(GridListAddress);
            // The 'as' cast yields null both when nothing is found and when the found model is not
            // a grid, and either case leads to creating a new grid.
            GridList = aModel.GetModelWithAddress(AddressGrid) as TGridMd;
            // When the grid is created here, the label column's default value is this call's
            // LabelText and the checkbox column defaults to false.
            if (GridList == null)
            {
                GridList = new TGridMd(GridListAddress);
                GridList.AddModel(new TColMd("labeltext", new TStrMd("", LabelText)), true);
                GridList.AddModel(new TColMd("chkbox", new TBoolMd("", false, true)), true);
                aModel.AddModel(GridList, true);
            }
            // The new row becomes the last row, so RowCount() after AddRow is its 1-based position
            // in the path built below.
            GridList.AddRow();
            // Example: on the third call for the same grid, RowCount() is 3 and the path is
            // "labeltext[3]". This addresses the row just added.
            AddressGrid.SetPath("labeltext" + "[" + SysUtils.IntToStr(GridList.RowCount()) + "]");
            GridModel = GridList.GetModelWithAddress(AddressGrid);
            (GridModel as TStrMd).Value = LabelText;
        }

        /// <summary>
        /// Returns the instance itself, typed as the fundamental-data model.
        /// </summary>
        public TMvFundamentalDataModel GetFundamentalModel()
        {
            return this;
        }

        /// <summary>
        /// Fills this model with every field, grid and seed row the form uses. The static helpers
        /// below read several of these grids by name and column position, so renaming a grid or
        /// reordering its columns changes what they touch.
        /// </summary>
        public override void PageFactory(TMvFormItemMd ItemMd, [In] string FormCaption)
        {
            // Model is just this instance, so every AddModel call below adds to the form's own
            // model tree.
            TMd Model = this;
            // The top-panel entries are created first, using the guide text looked up from
            // ItemMd's guide-text number; the approval and both signature entries start with empty
            // strings and a zero date.
            TTopPanel_Frame.EstablishBasicMd(TTopPanel_Frame.hf.baseFundamentaldata, this, FormCaption, TCustomerOverrideMsg.GetMsg(TCustomerOverrideMsg.hl.rlsFundamentaldata, ItemMd.GuideTextNumber));
            TTopPanel_Frame.EstablishApprovedByMd(TTopPanel_Frame.hf.baseFundamentaldata, this, "", "", (double)0);
            TTopPanel_Frame.EstablishClientRespSignAndDateMd(TTopPanel_Frame.hf.baseFundamentaldata, this, "", "", (double)0, false);
            TTopPanel_Frame.EstablishAuditRespSignAndDateMd(TTopPanel_Frame.hf.baseFundamentaldata, this, "", "", (double)0, false);
            // Plain string fields keyed by name follow, each starting empty.
            Model.AddModel(new TStrMd("clientnumber-edit", ""), true);
            Model.AddModel(new TStrMd("firmname-edit", ""), true);
            Model.AddModel(new TStrMd("corporate-idno-edit", ""), true);
            Model.AddModel(new TStrMd("company-type-combo", ""), true);
            Model.AddModel(new TStrMd("contact-person-edit", ""), true);
            Model.AddModel(new TStrMd("address-street-edit", ""), true);
            Model.AddModel(new TStrMd("address-street-2-edit", ""), true);
            Model.AddModel(new TStrMd("address-zipcode-edit", ""), true);
            Model.AddModel(new TStrMd("address-town-edit", ""), true);
            Model.AddModel(new TStrMd("address-country-edit", ""), true);

            Model.AddModel(new TStrMd("email-edit", ""), true);
            Model.AddModel(new TStrMd("web-addr-edit", ""), true);
            Model.AddModel(new TStrMd("telephone-prefix-edit", ""), true);
            Model.AddModel(new TStrMd("telephone-ac-edit", ""), true);
            Model.AddModel(new TStrMd("telephone-number-edit", ""), true);
            Model.AddModel(new TStrMd("telephone-ext-edit", ""), true);
            Model.AddModel(new TStrMd("cellphone-prefix-edit", ""), true);
            Model.AddModel(new TStrMd("cellphone-ac-edit", ""), true);
            Model.AddModel(new TStrMd("cellphone-number-edit", ""), true);
            Model.AddModel(new TStrMd("cellphone-ext-edit", ""), true);
            Model.AddModel(new TStrMd("fax-prefix-edit", ""), true);
            Model.AddModel(new TStrMd("fax-ac-edit", ""), true);
            Model.AddModel(new TStrMd("fax-number-edit", ""), true);
            Model.AddModel(new TStrMd("fax-ext-edit", ""), true);
            Model.AddModel(new TStrMd("authorized-signatory-1-edit", ""), true);
            Model.AddModel(new TStrMd("authorized-signatory-2-edit", ""), true);
            // This date field is built without an explicit value, unlike the import dates below,
            // which are passed 0.
            Model.AddModel(new TDateMd("date-of-registration-dateedit"), true);
            Model.AddModel(new TStrMd("parent-domicile-edit", ""), true);
            Model.AddModel(new TStrMd("parent-company-idno-edit", ""), true);
            Model.AddModel(new TStrMd("sales-interval-combo", ""), true);
            Model.AddModel(new TStrMd("employee-interval-combo", ""), true);
            Model.AddModel(new TStrMd("business-code-edit", ""), true);

            //EXC-import button
            Model.AddModel(new TDateMd("date-of-file-import-dateedit", (double)0), true);
            // Fields recording a file import: application, file name, import form, checksum, a
            // flag defaulting to false, and per-area import dates starting at 0.
            Model.AddModel(new TStrMd("application-name-edit", ""), true);
            Model.AddModel(new TStrMd("file-name-edit", ""), true);
            Model.AddModel(new TStrMd("importform-of-acc-data", ""), true);
            Model.AddModel(new TStrMd("file-checksum", ""), true);
            Model.AddModel(new TBoolMd("closing-acc_rowmanager-file-import-executedbybk", false, true), true);
            Model.AddModel(new TDateMd("closing-acc-rowmanager-date-of-file-import-dateedit", (double)0), true);
            Model.AddModel(new TDateMd("closing-acc-accmanager-date-of-file-import-dateedit", (double)0), true);
            Model.AddModel(new TDateMd("closing-acc-fundamentaldata-date-of-file-import-dateedit", (double)0), true);

            Model.AddModel(new TStrMd("closing-acc-file-name-edit", ""), true);

            //investments
            TGridMd Investments_grid = new TGridMd("investments");
            // Column order here is the order of cell indexes. The sum fields after the grid sit
            // outside it and hold their own values.
            Investments_grid.AddModel(new TColMd("investmenttype", (new TStrMd("", ""))), true);
            Investments_grid.AddModel(new TColMd("number-of-share", (new TIntMd("number-of-share", 0))), true);
            Investments_grid.AddModel(new TColMd("number-of-votes", (new TIntMd("number-of-votes", 0))), true);
            Investments_grid.AddModel(new TColMd("nominal-value", (new TFloatMd("nominal-value"))), true);
            Investments_grid.AddModel(new TColMd("nominal-capital", (new TFloatMd("nominal-capital"))), true);

            // Each InsertRow(0) puts a new row at the top and the label is written to row 1, which
            // is that new row. The five labels therefore end in reverse of code order, with
            // "A-andele" in row 1 and "Kapitalandele" in row 5.
            Investments_grid.InsertRow(0);
            TMvUtil.SetGridCell(Investments_grid, "investmenttype", 1, "Kapitalandele");

            Investments_grid.InsertRow(0);
            TMvUtil.SetGridCell(Investments_grid, "investmenttype", 1, "Andre andele");

            Investments_grid.InsertRow(0);
            TMvUtil.SetGridCell(Investments_grid, "investmenttype", 1, "C-andele");

            Investments_grid.InsertRow(0);
            TMvUtil.SetGridCell(Investments_grid, "investmenttype", 1, "B-andele");

            Investments_grid.InsertRow(0);
            TMvUtil.SetGridCell(Investments_grid, "investmenttype", 1, "A-andele");

            Model.AddModel(Investments_grid, true);
            Model.AddModel(new TIntMd("sum-number-of-shares", 0), true);
            Model.AddModel(new TIntMd("sum-number-of-votes", 0), true);
            Model.AddModel(new TFloatMd("sum-nominal-capital"), true);

            Model.AddModel(new TStrMd("sashnote", ""), true);

            //stock-and-shareholders
            TGridMd Stock_Grid = new TGridMd("stock-and-shareholders");
            // Column indexes 0 to 7 are id, namefirmname, ssn, share-type, share-amount,
            // share-votes, startdate and enddate. SetLegalOwner, RemoveDeletedBureauLegalOwners
            // and DeleteOldlegalOwner address cells by these positions.
            Stock_Grid.AddModel(new TColMd("id", (new TStrMd("", ""))), true);
            Stock_Grid.AddModel(new TColMd("namefirmname", (new TStrMd("", ""))), true);
            Stock_Grid.AddModel(new TColMd("ssn", (new TStrMd("", ""))), true);
            Stock_Grid.AddModel(new TColMd("share-type", (new TStrMd("", ""))), true);
            Stock_Grid.AddModel(new TColMd("share-amount", (new TIntMd("", 0))), true);
            Stock_Grid.AddModel(new TColMd("share-votes", (new TIntMd("", 0))), true);
            Stock_Grid.AddModel(new TColMd("startdate", (new TDateMd("startdate", (double)0))), true);
            Stock_Grid.AddModel(new TColMd("enddate", (new TDateMd("enddate", (double)0))), true);
            // One empty starter row is added, so the grid begins with RowCount() 1.
            Stock_Grid.AddRow();

            Model.AddModel(Stock_Grid, true);

            //parties
            TGridMd Owners_Grid = new TGridMd("owners");
            // The owners grid also starts with one empty row. SetOwner_Person writes into the last
            // row and then appends a fresh one.
            Owners_Grid.AddModel(new TColMd("name", (new TStrMd("", ""))), true);
            Owners_Grid.AddModel(new TColMd("ssn", (new TStrMd("", ""))), true);
            Owners_Grid.AddModel(new TColMd("function", (new TStrMd("", ""))), true);
            Owners_Grid.AddModel(new TColMd("startdate", (new TDateMd("startdate", (double)0))), true);
            Owners_Grid.AddModel(new TColMd("enddate", (new TDateMd("enddate", (double)0))), true);
            // This starter row is the first row SetOwner_Person fills.
            Owners_Grid.AddRow();
            Model.AddModel(Owners_Grid, true);

            //authorized signatories
            TGridMd AS_Grid = new TGridMd("authorizedsignatory");
            AS_Grid.AddModel(new TColMd("name", (new TStrMd("", ""))), true);
            AS_Grid.AddModel(new TColMd("function", (new TStrMd("", ""))), true);
            AS_Grid.AddModel(new TColMd("startdate", (new TDateMd("startdate", (double)0))), true);
            AS_Grid.AddModel(new TColMd("enddate", (new TDateMd("enddate", (double)0))), true);
            AS_Grid.AddRow();
            Model.AddModel(AS_Grid, true);
            Model.AddModel(new TStrMd("termsauthorizedsignatory", ""), true);

            //real-owners
            TGridMd RealOwners_Grid = new TGridMd("realowners");
            // Column indexes 0 to 11 are id, name, ssn, adr, pnr, city, country, ownership,
            // votingrights, startdate, enddate and pep. SetRealOwner and DeleteOldRealOwner depend
            // on this order, including enddate at index 10.
            RealOwners_Grid.AddModel(new TColMd("id", (new TStrMd("", ""))), true);
            RealOwners_Grid.AddModel(new TColMd("name", (new TStrMd("", ""))), true);
            RealOwners_Grid.AddModel(new TColMd("ssn", (new TStrMd("", ""))), true);
            RealOwners_Grid.AddModel(new TColMd("adr", (new TStrMd("", ""))), true);
            RealOwners_Grid.AddModel(new TColMd("pnr", (new TStrMd("", ""))), true);
            RealOwners_Grid.AddModel(new TColMd("city", (new TStrMd("", ""))), true);
            RealOwners_Grid.AddModel(new TColMd("country", (new TStrMd("", ""))), true);
            RealOwners_Grid.AddModel(new TColMd("ownership", (new TStrMd("", ""))), true);
            RealOwners_Grid.AddModel(new TColMd("votingrights", (new TStrMd("", ""))), true);
            RealOwners_Grid.AddModel(new TColMd("startdate", (new TDateMd("startdate", (double)0))), true);
            RealOwners_Grid.AddModel(new TColMd("enddate", (new TDateMd("enddate", (double)0))), true);
            RealOwners_Grid.AddModel(new TColMd("pep", (new TBoolMd("", false, true))), true);
            // The starter row has an empty id, so SetEmptyRealOwner removes it unless it has been
            // given an id.
            RealOwners_Grid.AddRow();
            Model.AddModel(RealOwners_Grid, true);

            //Capital sum
            Model.AddModel(new TIntMd("share-amount-sum", 0), true);
            // These two totals are separate integer fields starting at 0; nothing in this method
            // computes them.
            Model.AddModel(new TIntMd("share-votes-sum", 0), true);

            //bookkeeping-agency 
            Model.AddModel(new TStrMd("bookkeeping-agency-edit", ""), true);
            Model.AddModel(new TStrMd("consult-edit", ""), true);
            Model.AddModel(new TStrMd("Telephone-edit", ""), true);
            //Empty list Factory 
            EstablishListFactory(Model, "establishlist-endless", "Bogføring");
            // All five calls share one address, so the first call creates the list grid and each
            // call adds one row. The result is five unchecked rows in call order.
            EstablishListFactory(Model, "establishlist-endless", "Regnskabsafslutning");
            EstablishListFactory(Model, "establishlist-endless", "Opstilling af regnskab");
            EstablishListFactory(Model, "establishlist-endless", "Skatteregnskab");
            EstablishListFactory(Model, "establishlist-endless", "Indberetning af moms og løn mv");
        }

        /// <summary>
        /// Finds the stored fundamental-data model for a year path by looking up a lowercased key
        /// in AppStorageUnit. Example: with aYear "/root/years[1]/", the key is that text, then
        /// Self.GroupString(), then "/", then Self.HardCodedFormId(), all lowercased.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        static  public TMvFundamentalDataModel GetFundamentalModel(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear)
        {
            // The result is null when the stored model is missing or is not of this type.
            return TMvUtil.GetModel(AppStorageUnit, SysUtils.AnsiLowerCase(aYear + Self.GroupString() + "/" + Self.HardCodedFormId())) as TMvFundamentalDataModel;
        }


        /// <summary>
        /// Convenience overload that takes the storage and the year string from the form item and
        /// then delegates to the key-based lookup.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        static public TMvFundamentalDataModel GetFundamentalModel(Meta Self, TMvFormItemMd ItemMd)
        {
            return GetFundamentalModel(Self, TMvUtil.GetAppStorageUnitFromModel(ItemMd), ItemMd.GetYearStr());
        }


        /// <summary>
        /// Maps a sales combo index to its label and writes it to Text. Index 0 gives "" with true,
        /// 1 to 8 give the listed intervals with true, and any other index gives "" with false.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        static public bool GetSalesInterval(Meta Self, int Index, ref string Text)
        {
            bool Result = true;
            // Example: Index 3 sets Text to "2 - 4 MDKK" and returns true, while Index 9 reaches
            // the default branch.
            switch (Index)
            {
                case 0:
                    Text = "";
                    break;
                case 1:
                    Text = "< 1 MDKK";
                    break;
                case 2:
                    Text = "1 - 2 MDKK";
                    break;
                case 3:
                    Text = "2 - 4 MDKK";
                    break;
                case 4:
                    Text = "5 - 9 MDKK";
                    break;
                case 5:
                    Text = "10 - 49 MDKK";
                    break;
                case 6:
                    Text = "50 - 99 MDKK";
                    break;
                case 7:
                    Text = "100 - 499 MDKK";
                    break;
                case 8:
                    Text = "> 499 MDKK";
                    break;
                default:
                    Result = false;
                    Text = "";
                    break;
            }
            return Result;
        }
        /// <summary>
        /// Same contract as GetSalesInterval for the employee combo: index 0 gives an empty label,
        /// 1 to 8 give intervals, and other indexes return false with Text empty.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        static public bool GetEmployeeInterval(Meta Self, int Index, ref string Text)
        {
            bool Result = true;
            switch (Index)
            {
                case 0:
                    Text = "";
                    break;
                case 1:
                    Text = "0 - 4";
                    break;
                case 2:
                    Text = "5 - 9";
                    break;
                case 3:
                    Text = "10 - 19";
                    break;
                case 4:
                    Text = "20 - 49";
                    break;
                case 5:
                    Text = "50 - 99";
                    break;
                case 6:
                    Text = "100 - 199";
                    break;
                case 7:
                    Text = "200 - 499";
                    break;
                case 8:
                    Text = "> 499";
                    break;
                default:
                    Result = false;
                    Text = "";
                    break;
            }
            return Result;
        }


        /// <summary>
        /// Returns the investments grid of the first-year model, or null when that model is not
        /// found or the entry is not a grid.
        /// </summary>
        public static TGridMd GetInvestmentGrid(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            TMd Model = (GetFundamentalModel(Meta.Instance, AppStorageUnit, "/root/years[1]/"));
            if (Model != null)
                return (Model.GetModelWithAddress("investments") as TGridMd);
            else
                return null;
        }

        /// <summary>
        /// Writes one owner person into the last row of the owners grid and then appends a new
        /// empty row. Because PageFactory seeds one row, the grid always ends with an empty row
        /// after each call.
        /// </summary>
        public static bool SetOwner_Person(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aFirstName, string aSurName, string aSSN, string aFunction, TDateTime aStartDate, TDateTime aEndDate)
        {
            bool Result = false;


            // The first-year model is looked up and its "owners" entry is read immediately.
            TGridMd Model = (GetFundamentalModel(Meta.Instance, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("owners") as TGridMd);
            if (Model != null)
            {
                // SetGridCell rows are 1-based, so RowCount() points at the current last row. The
                // name cell joins first name and surname with one space, for example "Anna" and
                // "Berg" give "Anna Berg".
                TMvUtil.SetGridCell(Model, "name", Model.RowCount(), aFirstName + " " + aSurName);
                TMvUtil.SetGridCell(Model, "ssn", Model.RowCount(), aSSN);
                TMvUtil.SetGridCell(Model, "function", Model.RowCount(), aFunction);
                TMvUtil.SetGridCell(Model, "startdate", Model.RowCount(), aStartDate);
                TMvUtil.SetGridCell(Model, "enddate", Model.RowCount(), aEndDate);
                // The new empty row is where the next call will write.
                Model.AddRow();
            }
            return Result;
        }
        /// <summary>
        /// Works like SetOwner_Person but on the authorized-signatory grid, which has no ssn
        /// column: it fills the last row and then appends a new empty one.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool SetAuthorizedsignatory_Person(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aFirstName, string aSurName, string aFunction, TDateTime aStartDate, TDateTime aEndDate)
        {
            bool Result = false;


            // The lookup result is cast to TMd only to reach GetModelWithAddress; the grid cast
            // then yields null when the entry is missing or not a grid.
            TGridMd Model = ((MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/") as TMd).GetModelWithAddress("authorizedsignatory") as TGridMd);
            if (Model != null)
            {
                TMvUtil.SetGridCell(Model, "name", Model.RowCount(), aFirstName + " " + aSurName);

                TMvUtil.SetGridCell(Model, "function", Model.RowCount(), aFunction);
                TMvUtil.SetGridCell(Model, "startdate", Model.RowCount(), aStartDate);
                TMvUtil.SetGridCell(Model, "enddate", Model.RowCount(), aEndDate);
                // This keeps an empty row at the end for the next call.
                Model.AddRow();
            }
            return Result;
        }


        /// <summary>
        /// Updates or adds a shareholder row in "stock-and-shareholders". A row matches when its id
        /// equals aId, or when its ssn equals aSsn, but the ssn test is skipped if row 0's ssn is
        /// "Mangler". Every matching row is updated; if none match, a complete new row is appended.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool SetLegalOwner(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aId, string aName, string aSsn, string aShareType, int aShareAmount, int aShareVotes, TDateTime aStartDate, TDateTime aEndDate)
        {
            bool Result = false;
            int i;
            // GetCell indexes below are 0-based (column, row) and follow PageFactory's column
            // order for this grid.
            TGridMd Model = (GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("stock-and-shareholders") as TGridMd);
            bool Found = false;
            i = 0;
            bool MissingCVRIsSet = false;
            // Only the first row's ssn cell decides the flag. An empty grid leaves it false and
            // the loop below does not run.
            if (Model.RowCount() > 0)
                MissingCVRIsSet = StrEquals((Model.GetCell(2, i) as TStrMd).Value, "Mangler");
            for (; i < Model.RowCount(); i++)
            {
                // Example: aId "X" with aSsn "123" matches a row with id "X", and, when the flag
                // is off, also a row with id "Y" and ssn "123". Both rows have their id, name and
                // ssn overwritten.
                if (StrEquals((Model.GetCell(0, i) as TStrMd).Value, aId) || ((!MissingCVRIsSet) && StrEquals((Model.GetCell(2, i) as TStrMd).Value, aSsn)))
                {
                    (Model.GetCell(0, i) as TStrMd).Value = aId;
                    (Model.GetCell(1, i) as TStrMd).Value = aName;
                    (Model.GetCell(2, i) as TStrMd).Value = aSsn;

                    // Start and end dates are filled only when not yet defined, so dates already
                    // entered survive an update. Share type, amount and votes are never changed
                    // for a matched row.
                    if (!(Model.GetCell(6, i) as TDateMd).Defined)
                        (Model.GetCell(6, i) as TDateMd).Value = aStartDate;
                    if (!(Model.GetCell(7, i) as TDateMd).Defined)
                        (Model.GetCell(7, i) as TDateMd).Value = aEndDate;
                    Found = true;
                }
            }
            // The loop has no break, so Found only says whether at least one row matched.
            if (!Found)
            {
                // The row is added before writing, so RowCount() addresses the new row. Unlike the
                // owner helpers, no empty row is left after it.
                Model.AddRow();
                TMvUtil.SetGridCell(Model, "id", Model.RowCount(), aId);
                TMvUtil.SetGridCell(Model, "namefirmname", Model.RowCount(), aName);
                TMvUtil.SetGridCell(Model, "ssn", Model.RowCount(), aSsn);
                TMvUtil.SetGridCell(Model, "share-type", Model.RowCount(), aShareType);
                TMvUtil.SetGridCell(Model, "share-amount", Model.RowCount(), aShareAmount);
                TMvUtil.SetGridCell(Model, "share-votes", Model.RowCount(), aShareVotes);
                TMvUtil.SetGridCell(Model, "startdate", Model.RowCount(), aStartDate);
                TMvUtil.SetGridCell(Model, "enddate", Model.RowCount(), aEndDate);

            }
            return Result;
        }

        /// <summary>
        /// Updates or adds a real-owner row matched on id only. On a match, the name, ssn, address
        /// fields, both dates and the pep flag are all overwritten, while the ownership and
        /// votingrights cells are left untouched.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static bool SetRealOwner(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aId, string aFirstName, string aSurName, string aSsn, string aAddress, string aPostalCode, string aCity, string aCountry, TDateTime aStartDate, TDateTime aEndDate, bool aIsPEP)
        {
            bool Result = false;
            int i;
            TGridMd Model = (GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("realowners") as TGridMd);
            bool Found = false;
            // The !Found test in the loop condition stops the loop at the first row whose id
            // matches, so only that row is updated.
            for (i = 0; (!Found && i < Model.RowCount()); i++)
            {
                // An empty aId matches the empty-id starter row, so that row is the one filled
                // rather than a new row being added.
                if (StrEquals((Model.GetCell(0, i) as TStrMd).Value, aId))
                {

                    (Model.GetCell(1, i) as TStrMd).Value = aFirstName + " " + aSurName;
                    (Model.GetCell(2, i) as TStrMd).Value = aSsn;
                    (Model.GetCell(3, i) as TStrMd).Value = aAddress;
                    (Model.GetCell(4, i) as TStrMd).Value = aPostalCode;
                    (Model.GetCell(5, i) as TStrMd).Value = aCity;
                    (Model.GetCell(6, i) as TStrMd).Value = aCountry;
                    (Model.GetCell(9, i) as TDateMd).Value = aStartDate;
                    (Model.GetCell(10, i) as TDateMd).Value = aEndDate;
                    (Model.GetCell(11, i) as TBoolMd).Value = aIsPEP;
                    Found = true;

                }
            }
            // With no match, a new last row is added and every column except ownership and
            // votingrights is set.
            if (!Found)
            {
                Model.AddRow();
                TMvUtil.SetGridCell(Model, "id", Model.RowCount(), aId);
                TMvUtil.SetGridCell(Model, "name", Model.RowCount(), aFirstName + " " + aSurName);
                TMvUtil.SetGridCell(Model, "ssn", Model.RowCount(), aSsn);
                TMvUtil.SetGridCell(Model, "adr", Model.RowCount(), aAddress);
                TMvUtil.SetGridCell(Model, "pnr", Model.RowCount(), aPostalCode);
                TMvUtil.SetGridCell(Model, "city", Model.RowCount(), aCity);
                TMvUtil.SetGridCell(Model, "country", Model.RowCount(), aCountry);
                TMvUtil.SetGridCell(Model, "startdate", Model.RowCount(), aStartDate);
                TMvUtil.SetGridCell(Model, "enddate", Model.RowCount(), aEndDate);
                TMvUtil.SetGridCell(Model, "pep", Model.RowCount(), aIsPEP);
            }
            return Result;
        }

        /// <summary>
        /// Deletes every real-owner row whose id is empty or null.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static void SetEmptyRealOwner(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            int j;
            TGridMd Model = (GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("realowners") as TGridMd);
            // Walking from the last row down means DeleteRow(j) shifts only rows already checked,
            // so no row is skipped.
            for (j = Model.RowCount() - 1; j >= 0; j--)
            {
                // Only the id is tested, so a row with data but no id is also removed.
                if (StrEquals((Model.GetCell(0, j) as TStrMd).Value, ""))
                    Model.DeleteRow(j);


            }


        }


        /// <summary>
        /// Deletes real-owner rows whose end date is set and falls before StartFinancialDate.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static void DeleteOldRealOwner(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TDateTime StartFinancialDate)
        {
            int j;
            TGridMd Model = (GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("realowners") as TGridMd);


            for (j = Model.RowCount() - 1; j >= 0; j--)
            {
                // Index 10 is the enddate column.
                TDateTime d = (Model.GetCell(10, j) as TDateMd).Value;
                // The d > 0 test keeps rows whose end date is unset at 0. Example: with
                // StartFinancialDate at day 45000, a row ending at day 44900 is deleted, while
                // rows ending at 0 or at day 45100 stay.
                if ((d > 0) && (d < StartFinancialDate))
                    Model.DeleteRow(j);
            }
        }
        /// <summary>
        /// Prunes the shareholder grid, again walking from the last row down so deletions don't
        /// shift unchecked rows. It deletes completely blank rows, and rows whose id is not in
        /// roleGuids; rows with an empty id but some data are kept.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static void RemoveDeletedBureauLegalOwners(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TStringList roleGuids)
        {
            int j;
            TGridMd Model = (GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("stock-and-shareholders") as TGridMd);


            for (j = Model.RowCount() - 1; j >= 0; j--)
            {
                int i;
                string v;
                bool found = false;
                string rowRoleGuid = (Model.GetCell(0, j) as TStrMd).Value;
                // A row counts as blank only when all eight cells are empty: empty strings, zero
                // amounts and undefined dates.
                if (StrEquals(rowRoleGuid, "") && StrEquals((Model.GetCell(1, j) as TStrMd).Value, "") && StrEquals((Model.GetCell(2, j) as TStrMd).Value, "") && StrEquals((Model.GetCell(3, j) as TStrMd).Value, "") && ((Model.GetCell(4, j) as TIntMd).Value == 0) && ((Model.GetCell(5, j) as TIntMd).Value == 0) && !(Model.GetCell(6, j) as TDateMd).Defined && !(Model.GetCell(7, j) as TDateMd).Defined)
                    Model.DeleteRow(j);
                else if (!StrEquals(rowRoleGuid, ""))
                {
                    // Linear scan with an early break on the first equal entry.
                    for (i = 0; i < roleGuids.Count; i++)
                    {
                        v = roleGuids.get_Strings(i);
                        if (StrEquals(rowRoleGuid, v))
                        {
                            found = true;
                            break;
                        }
                    }
                    // An id missing from the list means the row is removed.
                    if (!found)
                        Model.DeleteRow(j);
                }
            }
        }

        /// <summary>
        /// Deletes shareholder rows whose end date at index 7 is set (greater than 0) and earlier
        /// than StartFinancialDate. It mirrors DeleteOldRealOwner, including keeping unset dates.
        /// </summary>
        [Borland.Delphi.TMethodAttribute(4u)]
        public static void DeleteOldlegalOwner(Meta Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TDateTime StartFinancialDate)
        {
            int j;
            TGridMd Model = (GetFundamentalModel(Self, AppStorageUnit, "/root/years[1]/").GetModelWithAddress("stock-and-shareholders") as TGridMd);
            for (j = Model.RowCount() - 1; j >= 0; j--)
            {
                // A zero date means no end date, so such rows always survive the test below.
                TDateTime d = (Model.GetCell(7, j) as TDateMd).Value;
                if ((d > 0) && (d < StartFinancialDate))
                    Model.DeleteRow(j);
            }
        }

        /// <summary>
        /// Updates two warning entries in the error register for this form, keyed by fixed GUIDs.
        /// In each call the boolean argument tells whether the condition currently holds, and a
        /// TExecuteMvForm for this form's id is passed along.
        /// </summary>
        public static void AuditErrorsControles(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            // True when either the start or the end of financial year 1 is empty or null; both
            // must be non-empty for the flag to be false.
            bool FinancialYearMissing = !(!StrEquals(CompDataUnit.TCompData.GetStartFinancialYear(AppStorageUnit, 1), "") && !StrEquals(CompDataUnit.TCompData.GetEndFinancialYear(AppStorageUnit, 1), ""));
            // Warning driven by the flag above.
            TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit, "{BCC8605C-77D5-426B-AF69-934EFE931C28}", Meta.Instance.HardCodedFormId(), FinancialYearMissing, TValidationControlType.vcWarning, "Regnskabsår mangler.", "For at kunne gennemføre revisionen skal der oprettes et regnskabsår", new TExecuteMvForm(Meta.Instance.HardCodedFormId()));
            // This warning is driven by an empty or null company id number.
            TRegisterError.GetInstance().UpdateErrorStatus(AppStorageUnit, "{4F72A12C-0592-46F1-A510-B18395D58D7B}", Meta.Instance.HardCodedFormId(), StrEquals(CompDataUnit.TCompData.GetCompanyIdNo(AppStorageUnit), ""), TValidationControlType.vcWarning, "Klientnr. mangler.", "CVR-nr mangler", new TExecuteMvForm(Meta.Instance.HardCodedFormId()));
        }

        /// <summary>
        /// Reports whether no company type is stored for AppStorageUnit.
        /// </summary>
        public static bool TestIfCompanyNOTChoosen(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = true;
            string CompanyType = CompDataUnit.TCompData.GetCompanyType(AppStorageUnit);
            // The second operand tests a value or its negation, which is always true. Result is
            // therefore false for any non-empty company type and stays true only for an empty or
            // null one.
            if (!StrEquals(CompanyType, "") && (!StrEquals(CompanyType, "Aktieselskab") || StrEquals(CompanyType, "Aktieselskab")))
                Result = false;

            return Result;
        }

        /// <summary>
        /// Creates the model for a form item. Fields and grids are added later by PageFactory, not
        /// here.
        /// </summary>
        public TMvFundamentalDataModel(TMvFormItemMd ItemMd) : base(ItemMd)
        {
        }

        /// <summary>
        /// Constructs the model from a stored XML node and file version, passing the option through
        /// to the base class.
        /// </summary>
        [Borland.Delphi.TIdentifierAttribute("CreateXml")]
        public TMvFundamentalDataModel(IXMLNode ModelElement, string FileVersion, [In] TMd.__n61fe8b8c67aa6043a72eb7fa aOption = default(TMd.__n61fe8b8c67aa6043a72eb7fa)) : base(ModelElement, FileVersion, aOption)
        {
        }
    }

}
