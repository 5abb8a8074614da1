/*
 * Writes small template files holding only metadata into a fresh temporary folder, points a
 * template list at that folder and checks which templates it lists, in what order, and which one
 * it selects. Metadata is read through a shared cache, so the last two tests check that callers
 * get independent copies, that unreadable files fail, and that a rewritten file is read again.
 * Each test uses its own folder from NewDir, so files from one test never show up in another's
 * listing.
 */
using System;
using System.IO;
using Borland.Vcl;
using TemplateFileBaseUnit;
using TemplateFileUnit;
using TemplateListUnit;
using TemplateMetadataCacheUnit;
using TemplateMetadataUnit;
using TemplateXml;
using Xunit;

namespace AuditApp.Tests
{
    public class TemplateListTests
    {
        /// <summary>
        /// A folder name built from a GUID in N format (32 hex digits, no dashes) keeps repeated or
        /// parallel runs from sharing files.
        /// </summary>
        static string NewDir()
        {
            string D = Path.Combine(Path.GetTempPath(), "auditapp-templates-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(D);
            return D;
        }

        /// <summary>
        /// Only the metadata is written, and the file object is freed in the finally block even
        /// when a write throws. Every template written here claims app version 5.2 and, unless Type
        /// says otherwise, the audit type that the lists ask for.
        /// </summary>
        static string WriteTemplate(string Dir, string Name, string Description, TTemplateState State, string Type = "audit")
        {
            string FileName = Path.Combine(Dir, Name + ".tpl");
            TTemplateFile F = new TTemplateFile(FileName, TTemplateFileMode.tfmCreate);
            try
            {
                F.Metadata.Name = Name;
                F.Metadata.Description = Description;
                F.Metadata.State = State;
                F.Metadata.TemplateType = Type;
                F.Metadata.AppVersion = "5.2";
                F.WriteMetadata();
            }
            finally
            {
                F.Free();
            }
            return FileName;
        }

        /// <summary>
        /// The path is set last; the first test reads the list right after this without calling
        /// UpdateMetadataList, so assigning the path is what fills it there.
        /// </summary>
        static TTemplateList NewList(string Dir)
        {
            TTemplateList L = new TTemplateList();
            L.TemplateFileMask = "*.tpl";
            L.TemplateType = "audit";
            L.TemplateFilePath = Dir;
            return L;
        }

        [Fact]
        public void UpdateMetadataList_lists_the_folders_system_and_user_templates_and_selects_the_first()
        {
            string Dir = NewDir();
            WriteTemplate(Dir, "a", "Audit plan", TTemplateState.tsSystem);
            WriteTemplate(Dir, "b", "Own plan", TTemplateState.tsUser);
            WriteTemplate(Dir, "c", "Filled in", TTemplateState.tsCompleted);
            WriteTemplate(Dir, "d", "Other kind", TTemplateState.tsUser, "report");
            // Of the five files only a (system) and b (user) qualify: c is completed, d has the
            // report type, and e holds plain text instead of template data.
            File.WriteAllText(Path.Combine(Dir, "e.tpl"), "not a template");

            TTemplateList L = NewList(Dir);

            Assert.Equal(new[] { "Audit plan", "Own plan" }, L.ItemsNet.ToArray());
            Assert.Equal(2, L.Items.Count);
            Assert.Equal(0, L.ItemIndex);
            Assert.Equal(Path.Combine(Dir, "a.tpl"), L.TemplateSelectedMetadata.Filename);
        }

        [Fact]
        public void States_filter_and_sort_handlers_decide_what_is_listed_and_in_which_order()
        {
            string Dir = NewDir();
            WriteTemplate(Dir, "a", "Alpha", TTemplateState.tsUser);
            WriteTemplate(Dir, "b", "Beta", TTemplateState.tsCompleted);
            WriteTemplate(Dir, "c", "Gamma", TTemplateState.tsUser);

            TTemplateList L = NewList(Dir);
            L.TemplateStates = TTemplateStates.tsUser | TTemplateStates.tsCompleted;
            // Negating the ordinal comparison sorts descriptions in reverse, so Gamma comes before
            // Beta.
            L.OnSortTemplateMetaData += (A, B) => -string.CompareOrdinal(((TTemplateMetadata)A).Description, ((TTemplateMetadata)B).Description);
            L.OnFilterTemplateMetaData += List => List.Delete(0);
            L.UpdateMetadataList();

            // The filter drops the first of the folder's order (Alpha) before the sort runs.
            Assert.Equal(new[] { "Gamma", "Beta" }, L.ItemsNet.ToArray());

            // += adds a second filter that runs alongside the first; clearing the list leaves
            // nothing to select, so the index is -1 and the selected metadata is null.
            L.OnFilterTemplateMetaData += List => List.Clear();
            L.UpdateMetadataList();
            Assert.Equal(-1, L.ItemIndex);
            Assert.Null(L.TemplateSelectedMetadata);
        }

        [Fact]
        public void Templates_of_an_older_program_version_or_another_law_are_left_out()
        {
            string Dir = NewDir();
            WriteTemplate(Dir, "a", "Made by 5.2", TTemplateState.tsUser);
            string B = Path.Combine(Dir, "b.tpl");
            TTemplateFile F = new TTemplateFile(B, TTemplateFileMode.tfmCreate);
            F.Metadata.Description = "Made by 5.10";
            F.Metadata.TemplateType = "audit";
            F.Metadata.LawOf = "SE";
            F.Metadata.AppVersion = "5.10";
            F.WriteMetadata();
            F.Free();

            TTemplateList L = NewList(Dir);
            // With 5.3 as the lowest version, a (5.2) goes and b (5.10) stays, so versions compare
            // part by part as numbers; compared as text, 5.10 would sort before 5.3.
            L.UpdateMetadataList("5.3");
            Assert.Equal(new[] { "Made by 5.10" }, L.ItemsNet.ToArray());

            // b is made for law SE, so asking for NO leaves the list empty.
            L.TemplateLawOf = "NO";
            L.UpdateMetadataList();
            Assert.Empty(L.ItemsNet);
        }

        [Fact]
        public void SelectFileName_falls_back_to_the_bare_file_name()
        {
            string Dir = NewDir();
            WriteTemplate(Dir, "a", "Alpha", TTemplateState.tsUser);
            WriteTemplate(Dir, "b", "Beta", TTemplateState.tsUser);
            TTemplateList L = NewList(Dir);

            // The path points to another folder and is in upper case, so only the bare name can
            // match; it matches b case-insensitively, at index 1.
            Assert.True(L.SelectFileName(Path.Combine("elsewhere", "B.TPL")));
            Assert.Equal(1, L.ItemIndex);
            // A name matching no item returns false and keeps the earlier selection.
            Assert.False(L.SelectFileName("c.tpl"));
            Assert.Equal(1, L.ItemIndex);
        }

        [Fact]
        public void GetMetaDataFromFile_gives_each_caller_its_own_copy_and_refuses_what_is_no_template()
        {
            string Dir = NewDir();
            string FileName = WriteTemplate(Dir, "a", "Alpha", TTemplateState.tsUser);

            TTemplateMetadata M1, M2, M3;
            Assert.True(TTemplateMetadataCache.GetMetaDataFromFile(FileName, TTemplateKind.tkFile, out M1));
            M1.Description = "changed";
            Assert.True(TTemplateMetadataCache.GetMetaDataFromFile(FileName, TTemplateKind.tkFile, out M2));
            Assert.Equal("Alpha", M2.Description);
            // M1 was edited, yet the second call still reads Alpha into a different object, so the
            // cache hands out copies rather than its own entry.
            Assert.NotSame(M1, M2);

            // A kind the cache cannot open reports failure.
            Assert.False(TTemplateMetadataCache.GetMetaDataFromFile(FileName, TTemplateKind.tkTemplate, out M3));
            Assert.Null(M3);
            // A .tpl file holding plain text fails too, just as such a file is skipped by the
            // list.
            string Bad = Path.Combine(Dir, "bad.tpl");
            File.WriteAllText(Bad, "x");
            Assert.False(TTemplateMetadataCache.GetMetaDataFromFile(Bad, TTemplateKind.tkFile, out M3));
        }

        [Fact]
        public void A_changed_template_file_is_read_again_instead_of_from_the_cache()
        {
            string Dir = NewDir();
            string FileName = WriteTemplate(Dir, "a", "Old", TTemplateState.tsUser);
            TTemplateMetadata M;
            Assert.True(TTemplateMetadataCache.GetMetaDataFromFile(FileName, TTemplateKind.tkFile, out M));
            Assert.Equal("Old", M.Description);

            WriteTemplate(Dir, "a", "New", TTemplateState.tsUser);
            string Seen = "";
            // The rewrite may not be seen at once, so the loop polls every 100 ms and gives up
            // after 100 tries (about ten seconds); the final assertion then tells a timeout from
            // success.
            for (int I = 0; I < 100 && Seen != "New"; I++)
            {
                System.Threading.Thread.Sleep(100);
                Assert.True(TTemplateMetadataCache.GetMetaDataFromFile(FileName, TTemplateKind.tkFile, out M));
                Seen = M.Description;
            }
            Assert.Equal("New", Seen);
        }
    }
}
