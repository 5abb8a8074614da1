/*
 * Rewrites the account-claim connection cell of each row in every form's inherent risk grid.
 * ConvertRisks walks the forms and rows and hands each non-empty cell to ConvertConnections.
 * ConvertConnections splits the comma list, groups the assertions by post in first-seen order,
 * passes each post's assertions to the assertion updater, and rebuilds the list.
 */
using System.Collections.Generic;
using Borland.Vcl;
using MvModelUnit;

namespace RiskFrameUnit
{
    public partial class TRisk_Frame
    {
        /// <summary>
        /// Brings the assertions the inherent risks of the forms of FormList are connected to (each "post.assertion=assertion"
        /// in the risk's account claim connections) to the present assertions: each post's assertions go through the update
        /// form's assertion updater for that post. Connections of another form are kept as they are.
        /// </summary>
        public static void ConvertRisks(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvCompanyDescriptionUnit.ISortedFormMdGroupList FormList)
        {
            for (int F = 0; F < FormList.FormCount; F++)
            {
                TGridMd Grid = FormList.get_Forms(F).FindModel(cInherentRiskGrid, false) as TGridMd;
                // A form without the grid is skipped by the Grid != null test in the loop
                // condition.
                for (int Row = 0; Grid != null && Row < Grid.RowCount(); Row++)
                {
                    TStrMd Cell = Grid.GetCell(cAccountClaimConnections, Row) as TStrMd;
                    if (Cell != null && Cell.Value != "")
                        Cell.Value = ConvertConnections(AppStorageUnit, Cell.Value);
                }
            }
        }

        static string ConvertConnections(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Connections)
        {
            TStringList Old = new TStringList();
            Old.CommaText = Connections;
            TStringList Result = new TStringList();
            List<string> Posts = new List<string>();
            Dictionary<string, TStringList> Refs = new Dictionary<string, TStringList>();
            for (int I = 0; I < Old.Count; I++)
            {
                string Connection = Old.get_Strings(I);
                int Equals = Connection.IndexOf('=');
                // The dot taken is the last one before '=', so a post containing dots stays whole:
                // "A.B.x=x" gives post "A.B" and assertion "x".
                int Dot = Equals < 0 ? -1 : Connection.LastIndexOf('.', Equals);
                // Entries without '=' or without a dot before it are kept unchanged and end up
                // ahead of all converted entries.
                if (Dot < 0)
                {
                    Result.Add(Connection);
                    continue;
                }
                string Post = Connection.Substring(0, Dot);
                if (!Refs.ContainsKey(Post))
                {
                    Posts.Add(Post);
                    Refs[Post] = new TStringList();
                }
                // Only the text between the dot and '=' is collected; the right side is dropped
                // and rebuilt from the updated name.
                Refs[Post].Add(Connection.Substring(Dot + 1, Equals - Dot - 1));
            }
            foreach (string Post in Posts)
            {
                TStringList New = new TStringList();
                New.CommaText = UpdateAuditFormUnit.TUpdateAuditForm.AssertionUpdater(AppStorageUnit, Refs[Post].CommaText, Post, UpdateAuditFormUnit.TForceRRBR.foasPost);
                for (int I = 0; I < New.Count; I++)
                    Result.Add(Post + "." + New.get_Strings(I) + "=" + New.get_Strings(I));
            }
            return Result.CommaText;
        }
    }
}
