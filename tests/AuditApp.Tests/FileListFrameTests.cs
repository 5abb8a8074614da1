/*
 * Tests the file list frame and its component wrapper against real storage files in a temporary
 * folder. Each test fills a StorageFolder with zip archives whose index.xml comes from
 * StorageFolder.Index. It then points a TFileListFrame or TFileListFrameComponent at the folder
 * through Path and Mask, calls UpdateFileList, and checks the file infos and list view rows that
 * result. The helpers Column, Search and Names build column definitions, build search records, and
 * read rows back in view order. The date test changes the global ShortDateFormat and restores it
 * in a finally block, so later tests see the old format.
 */
using System;
using System.IO;
using System.Text;
using Borland.Vcl;
using FileListFrameComponents;
using FileListFrameHelpClasses;
using FileListFrameUnit;
using StorageTypes;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>Storage files (zip archives with an index) written into a fresh folder.</summary>
    class StorageFolder : IDisposable
    {
        /// <summary>
        /// The folder name is "storage" plus a GUID in "N" format (32 hex digits, no dashes), so
        /// each instance gets a folder of its own and tests do not see each other's files.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "storage" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The folder is created here, because Write saves straight into Dir and would fail if the
        /// folder were missing.
        /// </summary>
        public StorageFolder() { Directory.CreateDirectory(Dir); }

        public static string Index(string Entries, params string[] NameValues)
        {
            StringBuilder B = new StringBuilder("<file><metadata>");
            for (int I = 0; I < NameValues.Length; I += 2)
                B.Append("<item name=\"" + NameValues[I] + "\">" + NameValues[I + 1] + "</item>");
            return B.Append("</metadata>").Append(Entries).Append("</file>").ToString();
        }

        /// <summary>
        /// Name may hold a subfolder, as "sub/deep.zip" does, but that folder must already exist.
        /// The archive gets a single UTF-8 entry named index.xml, and the method returns the full
        /// path of the saved file.
        /// </summary>
        public string Write(string Name, string IndexXml)
        {
            string FileName = Path.Combine(Dir, Name);
            using (Ionic.Zip.ZipFile Zip = new Ionic.Zip.ZipFile())
            {
                Zip.AddEntry("index.xml", IndexXml, Encoding.UTF8);
                Zip.Save(FileName);
            }
            return FileName;
        }

        /// <summary>
        /// Attributes are reset to Normal before deleting, because a file left read-only (as in the
        /// status test) makes the recursive Directory.Delete throw.
        /// </summary>
        public void Dispose()
        {
            foreach (string F in Directory.GetFiles(Dir, "*", SearchOption.AllDirectories))
                File.SetAttributes(F, FileAttributes.Normal);
            Directory.Delete(Dir, true);
        }
    }

    public class FileListFrameTests
    {
        /// <summary>
        /// Every column gets width 80. ColNo is the header position the column is moved to, and Tag
        /// names the metadata item whose value fills the column's cells, as the row tests check.
        /// </summary>
        static TFileListColumn Column(string Caption, string Tag, int ColNo)
        {
            return new TFileListColumn { Caption = Caption, Width = 80, ColNo = ColNo, MetaDataTag = Tag };
        }

        [Fact]
        public void StorageFilesAreListedWithTheirMetadataAndOthersAreLeftOut()
        {
            // The folder holds two valid archives, one .zip file that is not an archive, and one
            // .txt file outside the mask; only the two archives may be listed.
            using (StorageFolder F = new StorageFolder())
            {
                F.Write("b.zip", StorageFolder.Index("", "Description", "Beta AB", "Customer", "1002"));
                // a.zip is written after b.zip yet is expected as row 0, so the listing order does
                // not follow the order the files were written.
                F.Write("a.zip", StorageFolder.Index("", "Description", "Alfa AB", "Customer", "1001"));
                File.WriteAllText(Path.Combine(F.Dir, "notes.zip"), "no archive");
                File.WriteAllText(Path.Combine(F.Dir, "c.txt"), "other mask");
                TFileListFrameComponent List = new TFileListFrameComponent(null);
                List.Path = F.Dir;
                List.Mask = "*.zip";

                // The component's UpdateFileList takes the extra columns as an argument, while the
                // frame takes them through ArrayOfColumns.
                List.UpdateFileList(new[] { Column("Customer", "Customer", 1) });

                Assert.Equal(2, List.FileInfoCount);
                Assert.Equal("Alfa AB", List[0].Description);
                Assert.Equal("a.zip", List[0].FileName);
                // MetaData is keyed by the column's MetaDataTag, so the Customer item from
                // index.xml is found under "Customer".
                Assert.Equal("1001", List[0].MetaData["Customer"]);
                Assert.True(List[0].OkToRead);
                Assert.False(List[0].InUse);
                Assert.Equal("Beta AB", List[1].Description);
                // The first row is selected after the listing.
                Assert.Equal(Path.Combine(F.Dir, "a.zip"), List.GetSelectedFile());

                // Focus given to the component goes on to the frame's list view.
                List.SetFocus();
                // The frame is expected as the component's first child control, and the list view
                // inside it must hold the focus.
                Assert.True(((TFileListFrame)List.get_Controls(0)).ListView.Focused());
            }
        }

        [Fact]
        public void RowsShowTheFileAndItsExtraColumnsWhereTheColumnsAsk()
        {
            using (StorageFolder F = new StorageFolder())
            {
                F.Write("a.zip", StorageFolder.Index("", "Description", "Alfa AB", "Customer", "1001", "Year", "2025", "Town", "Lund"));
                TFileListFrame Frame = new TFileListFrame(null);
                // The path is given with a trailing "/", and the folder sub-item is still expected
                // to equal F.Dir without it.
                Frame.Path = F.Dir + "/";
                // The mask holds two patterns separated by ';'; only the .zip pattern matches a
                // file here.
                Frame.Mask = "*.dat;*.zip";
                TFileListColumn Year = Column("Year", "Year", 1);
                // FormatColumnProc changes the raw metadata value before it is shown, so "2025"
                // appears as "FY 2025".
                Year.FormatColumnProc = V => "FY " + V;
                // The array order (Year, Customer, Town) differs from the target positions (1, 6,
                // 5), so the later moves must still work after the earlier ones have shifted other
                // columns.
                Frame.ArrayOfColumns = new[] { Year, Column("Customer", "Customer", 6), Column("Town", "Town", 5) };

                Frame.UpdateFileList();
                // A second UpdateFileList must not add the extra columns again. The expected total
                // of 7 is the caption, file name, folder and date columns plus the three extra
                // ones.
                Frame.UpdateFileList();

                // The extra columns are added once, each moved to its place, also after an earlier move has shifted it.
                Assert.Equal(7, Frame.ListView.Columns.Count);
                Assert.Equal("Year", Frame.ListView.Columns.get_Items(1).Caption);
                Assert.Equal("Town", Frame.ListView.Columns.get_Items(5).Caption);
                Assert.Equal("Customer", Frame.ListView.Columns.get_Items(6).Caption);
                TListItem Row = Frame.ListView.Items[0];
                Assert.Equal("Alfa AB", Row.Caption);
                // Sub-items keep data order while header positions follow ColNo: 0 file name, 1
                // folder, 2 date, then the extra columns in array order (FY 2025, 1001, Lund). The
                // expected date format is ShortDateFormat lowercased with every 'm' turned into
                // 'M', so "yyyy-MM-dd" becomes "yyyy-mm-dd" and then "yyyy-MM-dd" again.
                Assert.Equal(new[] { "a.zip", F.Dir, File.GetLastWriteTime(Path.Combine(F.Dir, "a.zip")).ToString(Borland.Vcl.Units.SysUtils.ShortDateFormat.ToLowerInvariant().Replace('m', 'M')), "FY 2025", "1001", "Lund" },
                    new[] { Row.SubItems.get_Strings(0), Row.SubItems.get_Strings(1), Row.SubItems.get_Strings(2), Row.SubItems.get_Strings(3), Row.SubItems.get_Strings(4), Row.SubItems.get_Strings(5) });
            }
        }

        [Fact]
        public void StatusOfAFileDecidesWhetherItCanBeReadAndHowItIsShown()
        {
            using (StorageFolder F = new StorageFolder())
            {
                string Locked = F.Write("locked.zip", StorageFolder.Index("", "Description", "Locked AB"));
                string Shared = F.Write("shared.zip", StorageFolder.Index("", "Description", "Shared AB"));
                string ReadOnly = F.Write("readonly.zip", StorageFolder.Index("", "Description", "Read AB"));
                string Free = F.Write("free.zip", StorageFolder.Index("", "Description", "Free AB"));
                // Only readonly.zip gets the ReadOnly attribute; StorageFolder.Dispose clears it
                // again so the folder can be deleted.
                File.SetAttributes(ReadOnly, FileAttributes.ReadOnly);
                TFileListFrameComponent List = new TFileListFrameComponent(null);
                TArchiveStatus Status;
                // Locked is opened with FileShare.None, so no other open can succeed. Shared is
                // opened for reading with FileShare.Read, so others can read it but not write it.
                // Both streams stay open for the checks inside this block.
                using (new FileStream(Locked, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                using (new FileStream(Shared, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    TFileInfo Info = List.CreateDefaultFileInfo(F.Dir, Search(Locked), out Status);
                    Assert.Equal(TArchiveStatus.asLocked, Status);
                    // A locked file's index cannot be read, so its description is the fixed string
                    // from StorageStrings instead of "Locked AB".
                    Assert.Equal(StorageStrings.Units.StorageStrings.StorageStrings_FileOpenDescriptionStr, Info.Description);
                    Assert.False(Info.OkToRead);
                    Assert.Equal(TFileInfoImageState.fiisInUse, Info.ImageState);

                    // Listed, the locked file shows the in-use image.
                    TFileListFrame Frame = new TFileListFrame(null);
                    // ShowFileStatus makes the frame use ImageList1 as the list view's state
                    // images, which the next checks expect.
                    Frame.ShowFileStatus = true;
                    Frame.Path = F.Dir;
                    Frame.Mask = "locked.zip";
                    Frame.UpdateFileList();
                    Assert.Equal(3, Frame.ListView.Items[0].StateIndex);
                    Assert.Same(Frame.ImageList1, Frame.ListView.StateImages);

                    // A file that can be read but not written is still OkToRead and shows its real
                    // description, but it counts as InUse.
                    Info = List.CreateDefaultFileInfo(F.Dir, Search(Shared), out Status);
                    Assert.Equal(TArchiveStatus.asWriteDenied, Status);
                    Assert.Equal("Shared AB", Info.Description);
                    Assert.True(Info.OkToRead && Info.InUse);
                }
                // The streams are closed by now, so only the ReadOnly attribute decides this
                // status; the file is readable, InUse and FileReadOnly.
                TFileInfo RO = List.CreateDefaultFileInfo(F.Dir, Search(ReadOnly), out Status);
                Assert.Equal(TArchiveStatus.asReadOnly, Status);
                Assert.True(RO.OkToRead && RO.InUse && RO.FileReadOnly);

                TFileInfo Ok = List.CreateDefaultFileInfo(F.Dir, Search(Free), out Status);
                Assert.Equal(TArchiveStatus.asOk, Status);
                Assert.True(Ok.OkToRead && !Ok.InUse);
                Assert.Equal(TFileInfoImageState.fiisNotLocked, Ok.ImageState);

                File.WriteAllText(Path.Combine(F.Dir, "plain.zip"), "x");
                // A .zip file that is not an archive yields no file info and the status asUnknown;
                // this is why notes.zip is left out in the first test.
                Assert.Null(List.CreateDefaultFileInfo(F.Dir, Search(Path.Combine(F.Dir, "plain.zip")), out Status));
                Assert.Equal(TArchiveStatus.asUnknown, Status);
            }
        }

        /// <summary>
        /// FindFirst must return 0, meaning the file was found, with an attribute mask of
        /// faReadOnly plus faArchive. FindClose then releases the search, and the filled record is
        /// returned for CreateDefaultFileInfo.
        /// </summary>
        static TSearchRec Search(string FileName)
        {
            TSearchRec R = default(TSearchRec);
            Assert.Equal(0, Borland.Vcl.Units.SysUtils.FindFirst(FileName, Borland.Vcl.Units.SysUtils.faReadOnly + Borland.Vcl.Units.SysUtils.faArchive, ref R));
            Borland.Vcl.Units.SysUtils.FindClose(ref R);
            return R;
        }

        [Fact]
        public void SubFoldersAreSearchedOnlyWhenAskedAndPathsShowWithoutTheirDelimiter()
        {
            using (StorageFolder F = new StorageFolder())
            {
                F.Write("top.zip", StorageFolder.Index("", "Description", "Top"));
                // The subfolder must exist before Write can save sub/deep.zip into it.
                Directory.CreateDirectory(Path.Combine(F.Dir, "sub"));
                F.Write("sub/deep.zip", StorageFolder.Index("", "Description", "Deep"));
                TFileListFrame Frame = new TFileListFrame(null);
                Frame.Path = F.Dir;
                Frame.Mask = "*.zip";
                // SubDirs is not set yet, so only top.zip is found.
                Frame.UpdateFileList();
                Assert.Equal(1, Frame.FileInfoCount);

                Frame.SubDirs = true;
                Frame.UpdateFileList();

                Assert.Equal(2, Frame.FileInfoCount);
                Assert.Equal("Deep", Frame[0].Description);
                // The folder sub-item of the subfolder file is the subfolder path without a
                // trailing delimiter.
                Assert.Equal(Path.Combine(F.Dir, "sub"), Frame.ListView.Items[0].SubItems.get_Strings(1));
                Assert.Equal(Path.Combine(F.Dir, "sub", "deep.zip"), Frame[0].FilePath);
            }
        }

        [Fact]
        public void ColumnClicksSortAscendingThenDescendingAndExtraColumnsSortByTheirOwnRule()
        {
            using (StorageFolder F = new StorageFolder())
            {
                // Descriptions, file names and "No" values are in different orders: "No" is 10, 9
                // and 100, so a text sort and a number sort of that column give different results.
                F.Write("x2.zip", StorageFolder.Index("", "Description", "A", "No", "10"));
                F.Write("x1.zip", StorageFolder.Index("", "Description", "B", "No", "9"));
                F.Write("x3.zip", StorageFolder.Index("", "Description", "C", "No", "100"));
                TFileListFrame Frame = new TFileListFrame(null);
                Frame.Path = F.Dir;
                Frame.Mask = "*.zip";
                TFileListColumn No = Column("No", "No", 4);
                // The comparer parses both cell values as integers, so int.Parse throws if a value
                // in this column is not a number.
                No.SortColumnProc = (A, B) => int.Parse(A).CompareTo(int.Parse(B));
                Frame.ArrayOfColumns = new[] { No };
                Frame.UpdateFileList();

                // Column 1 here is the file name column. Its first click sorts ascending, and a
                // second click on the same column reverses the order.
                Frame.ListView.ColumnClick(1);
                Assert.Equal(new[] { "x1.zip", "x2.zip", "x3.zip" }, Names(Frame));
                Frame.ListView.ColumnClick(1);
                Assert.Equal(new[] { "x3.zip", "x2.zip", "x1.zip" }, Names(Frame));
                // Clicking another column starts ascending again and uses SortColumnProc: 9 < 10 <
                // 100 gives x1, x2, x3, while a string compare would give "10" < "100" < "9", that
                // is x2, x3, x1.
                Frame.ListView.ColumnClick(4);
                Assert.Equal(new[] { "x1.zip", "x2.zip", "x3.zip" }, Names(Frame));
            }
        }

        [Fact]
        public void TheDateColumnSortsNewestFirstOnItsFirstClickWhateverTheDateFormat()
        {
            using (StorageFolder F = new StorageFolder())
            {
                // The write time is set after the file is written, because Write itself would
                // leave the current time.
                File.SetLastWriteTime(F.Write("old.zip", StorageFolder.Index("", "Description", "A")), new DateTime(2023, 12, 1));
                File.SetLastWriteTime(F.Write("new.zip", StorageFolder.Index("", "Description", "B")), new DateTime(2024, 2, 1));
                File.SetLastWriteTime(F.Write("mid.zip", StorageFolder.Index("", "Description", "C")), new DateTime(2024, 1, 15));
                string Format = Borland.Vcl.Units.SysUtils.ShortDateFormat;
                try
                {
                    // With "dd.MM.yyyy", text order no longer matches date order: the cells for
                    // mid (15.01.2024), old (01.12.2023) and new (01.02.2024) sorted as descending
                    // text give mid, old, new. The expected new, mid, old therefore proves the
                    // column is sorted by date.
                    foreach (string ShortDate in new[] { "yyyy-MM-dd", "dd.MM.yyyy" })
                    {
                        Borland.Vcl.Units.SysUtils.ShortDateFormat = ShortDate;
                        TFileListFrame Frame = new TFileListFrame(null);
                        Frame.Path = F.Dir;
                        Frame.Mask = "*.zip";
                        Frame.UpdateFileList();

                        // Column 3 holds the date, which is sub-item 2. Its first click puts the
                        // newest file first and its second click the oldest.
                        Frame.ListView.ColumnClick(3);
                        Assert.Equal(new[] { "new.zip", "mid.zip", "old.zip" }, Names(Frame));
                        Frame.ListView.ColumnClick(3);
                        Assert.Equal(new[] { "old.zip", "mid.zip", "new.zip" }, Names(Frame));
                    }
                }
                finally
                {
                    Borland.Vcl.Units.SysUtils.ShortDateFormat = Format;
                }
            }
        }

        /// <summary>
        /// The file name is read from sub-item 0 of each row in the order the view currently shows,
        /// so the result reflects the last sort.
        /// </summary>
        static string[] Names(TFileListFrame Frame)
        {
            string[] R = new string[Frame.ListView.Items.Count];
            for (int I = 0; I < R.Length; I++)
                R[I] = Frame.ListView.Items[I].SubItems.get_Strings(0);
            return R;
        }

        [Fact]
        public void SearchFindsTheNextMatchAfterTheSelectionAndDeleteKeepsListAndViewTogether()
        {
            using (StorageFolder F = new StorageFolder())
            {
                F.Write("one.zip", StorageFolder.Index("", "Description", "Alfa Invest"));
                F.Write("two.zip", StorageFolder.Index("", "Description", "Beta Bygg"));
                F.Write("three.zip", StorageFolder.Index("", "Description", "Gamma Invest"));
                TFileListFrame Frame = new TFileListFrame(null);
                Frame.Path = F.Dir;
                Frame.Mask = "*.zip";
                Frame.UpdateFileList();

                // The match is case-insensitive. "Alfa Invest" (one.zip) is the row selected after
                // listing, whether rows are ordered by description or by file name, so the search
                // skips it and lands on "Gamma Invest".
                Frame.SearchList("invest");
                Assert.Equal("Gamma Invest", Frame.GetSelectedFileInfo().Description);

                // A row refreshed after its file info changed shows it once, not twice.
                Frame.GetSelectedFileInfo().Description = "Gamma Invest 2";
                // The description is changed on the object the frame holds, and
                // SelectedFileInfoChanged is what redraws the selected row from it.
                Frame.SelectedFileInfoChanged();
                Assert.Equal("Gamma Invest 2", Frame.ListView.Selected.Caption);
                // The three sub-items are file name, folder and date; a refresh that appended them
                // again would give six.
                Assert.Equal(3, Frame.ListView.Selected.SubItems.Count);

                // The delete removes the entry from both the file info list and the list view and
                // leaves no row selected.
                Frame.DeleteSelectedFileInfo();
                Assert.Equal(2, Frame.FileInfoCount);
                Assert.Equal(2, Frame.ListView.Items.Count);
                Assert.Null(Frame.GetSelectedFileInfo());
                Assert.False(Frame.IsFileSelected());
            }
        }
    }
}
