/*
 * Writes field records into an attribute array file through one TArrFieldInfo opened for writing
 * on a temp directory. A second TArrFieldInfo then opens the resulting AttrArr.mbg by its full
 * path for reading. The tests query the sorted field list it loads, find fields by form, page
 * number and field number, and check that form names are ordered by their numbers: K4 before K10,
 * and K4.1 before K4.2. Each TArrFieldInfo's SRUStream is freed by the test itself after use.
 */
using System;
using System.IO;
using Attrarr;
using DelfModelManagerTypes;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>The forms' attribute array file (AttrArr.mbg) written record by record and read back into the sorted field list.</summary>
    public class AttributeArrayFileTests : IDisposable
    {
        readonly string FDir = Path.Combine(Path.GetTempPath(), "attrarr" + Guid.NewGuid().ToString("N"));

        public AttributeArrayFileTests()
        {
            Directory.CreateDirectory(FDir);
        }

        public void Dispose()
        {
            Directory.Delete(FDir, true);
        }

        static void Write(TArrFieldInfo File, string Form, string Page, ushort FieldNo, int Attribute, TFieldStyles Style)
        {
            // The shared FieldInfo record is cleared first so that nothing from the previous
            // record carries over. WriteRec then writes the filled record.
            File.ClearFieldInfo(ref File.FieldInfo);
            File.FieldInfo.FormName = Form;
            File.FieldInfo.PageName = Page;
            File.FieldInfo.FieldNo = FieldNo;
            File.FieldInfo.AttributeNumber = Attribute;
            File.FieldInfo.Style = Style;
            Borland.Delphi.Units.System.__nf957b88e6f47dace8bdf982e(ref File.FieldInfo.FieldName, 255, "f" + FieldNo);
            File.FieldInfo.EndlessName = "";
            // The long ident joins form and field number, for example "K10.3" for field 3 of K10.
            File.FieldInfo.FieldLongIdent = Form + "." + FieldNo;
            File.FieldInfo.ToggleTrue = File.FieldInfo.ToggleFalse = File.FieldInfo.TemplateName = "";
            File.WriteRec();
        }

        [Fact]
        public void Fields_written_to_the_attribute_file_are_found_by_form_page_and_number()
        {
            TArrFieldInfo Writer = new TArrFieldInfo();
            Assert.True(Writer.OpenAttrArrFile(FDir, TOpenType.otWrite, false));
            // The style is written as a combination of two flags and must come back as the same
            // combination.
            Write(Writer, "K10", "sid1", 3, 31, TFieldStyles.fsNoZero | TFieldStyles.fsShowDec);
            Write(Writer, "K4", "sid2", 7, 72, 0);
            Writer.CloseAttrArrFile();
            Writer.SRUStream.Free();

            TArrFieldInfo Reader = new TArrFieldInfo();
            Assert.True(Reader.OpenAttrArrFile(Path.Combine(FDir, "AttrArr.mbg"), TOpenType.otRead, false));
            try
            {
                // Ordered as Formcomp orders form names: K4 before K10.
                Assert.Equal("K4", Reader.ArrInfoList.GetFieldInfo(0).FormName);
                Assert.True(Reader.FormExist("K10"));
                Assert.False(Reader.FormExist("K5"));
                TFieldInfoRec Field = default(TFieldInfoRec);
                // Page number 1 finds the K10 field written with page name "sid1". Asking for page
                // 2 finds nothing.
                Assert.True(Reader.GetFieldInfo("K10", 1, 3, ref Field));
                Assert.Equal(31, Field.AttributeNumber);
                Assert.Equal(TFieldStyles.fsNoZero | TFieldStyles.fsShowDec, Field.Style);
                Assert.Equal("K10.3", Field.FieldLongIdent);
                Assert.False(Reader.GetFieldInfo("K10", 2, 3, ref Field));
            }
            finally
            {
                Reader.SRUStream.Free();
            }
        }

        [Fact]
        public void Form_names_whose_numbers_go_on_with_a_point_are_read_and_ordered()
        {
            TArrFieldInfo Writer = new TArrFieldInfo();
            Assert.True(Writer.OpenAttrArrFile(FDir, TOpenType.otWrite, false));
            // K4.2 is written before K4.1, so reading K4.1 first shows the list is sorted and not
            // kept in file order.
            Write(Writer, "K4.2", "sid1", 1, 11, 0);
            Write(Writer, "K4.1", "sid1", 2, 12, 0);
            Writer.CloseAttrArrFile();
            Writer.SRUStream.Free();

            TArrFieldInfo Reader = new TArrFieldInfo();
            Assert.True(Reader.OpenAttrArrFile(Path.Combine(FDir, "AttrArr.mbg"), TOpenType.otRead, false));
            try
            {
                Assert.Equal("K4.1", Reader.ArrInfoList.GetFieldInfo(0).FormName);
                Assert.True(Reader.FormExist("K4.2"));
            }
            finally
            {
                Reader.SRUStream.Free();
            }
        }
    }
}
