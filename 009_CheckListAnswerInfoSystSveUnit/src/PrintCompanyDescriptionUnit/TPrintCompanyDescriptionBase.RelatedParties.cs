/*
 * Copies the related parties grid's non-blank rows into a fresh grid of string columns, then
 * prints that copy with captions read from a text file. The copy comes first, so an empty result
 * never touches the file.
 */
using AuditPrint;
using Borland.Vcl;
using MvModelUnit;

namespace PrintCompanyDescriptionUnit
{
    public partial class TPrintCompanyDescriptionBase
    {
        public const string cRelatedPartiesGrid = "related-parties-gr";

        /// <summary>
        /// The related parties form's grid (name, relation, type of transaction, amount, market terms, note), its columns
        /// captioned by lines 1 to 6 of CompanyDescriptionRelatedParties.txt; only the rows with some text, nothing when
        /// there is none.
        /// </summary>
        protected internal static void PrintRelatedPartiesGrid(CompanyDescriptionBaseMeta Self, string aBasicAddress, TAuditMvPrintout Report)
        {
            // With aBasicAddress "a/b" the lookup is "a/b/related-parties-gr". A missing model, or
            // one that is not a TGridMd, ends the method.
            TGridMd Grid = Report.MM.GetModelWithAddress(aBasicAddress + "/" + cRelatedPartiesGrid) as TGridMd;
            if (Grid == null)
                return;
            TGridMd Filled = new TGridMd(cRelatedPartiesGrid);
            for (int Col = 0; Col < Grid.ModelCount(); Col++)
                Filled.AddModel(new TColMd(Grid.GetModel(Col).Id, new TStrMd("", "")), false);
            for (int Row = 0; Row < Grid.RowCount(); Row++)
            {
                bool Any = false;
                for (int Col = 0; Col < Grid.ModelCount(); Col++)
                    Any = Any || Grid.GetCell(Col, Row).ValueAsString().Trim() != "";
                if (!Any)
                    continue;
                int NewRow = Filled.AddRow();
                for (int Col = 0; Col < Grid.ModelCount(); Col++)
                    ((TStrMd)Filled.GetCell(Col, NewRow)).Value = Grid.GetCell(Col, Row).ValueAsString();
            }
            if (Filled.RowCount() == 0)
                return;
            TStringList Lines = new TStringList();
            TStringList Captions = new TStringList();
            try
            {
                AuditPrint.Units.AuditPrint.FillStringListFromFile(Lines, "CompanyDescriptionRelatedParties.txt");
                for (int I = 1; I < Lines.Count; I++)
                    Captions.Add(Lines.get_Strings(I));
                Report.PrintGrid(Filled, Captions);
                Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
            }
            finally
            {
                // Freed in finally, so both lists are released even when reading the file or
                // printing throws.
                Lines.Free();
                Captions.Free();
            }
        }
    }
}
