/*
 * Fills a SourceCollection with RollbackItem rows that wrap Detail values and checks a view
 * created from it. The typed filter and sort delegates are applied to the wrapped Detail, not to
 * the RollbackItem itself. The local Row function adds each row to the buffer and also returns it,
 * so the assertions compare rows by reference.
 */
using System.ComponentModel;
using AlriVik.Frame.Common;
using Xunit;
using ZALRIZA.AppBase.DataView;

namespace ZALRIZA.AppBase.Tests
{
    public class SourceViewExTests
    {
        public class Detail
        {
            public string MachineID { get; set; }
            public int DataType { get; set; }
            public string Code { get; set; }
        }

        [Fact]
        public void FilterAndSortKeys_AreGivenOnTheRowsData()
        {
            var buffer = SourceCollection<object>.Create();
            RollbackItem Row(string machine, int type, string code)
            {
                var r = new RollbackItem(null, new Detail { MachineID = machine, DataType = type, Code = code });
                buffer.Add(r);
                return r;
            }
            var a = Row("m1", 1, "b");
            var b = Row("m2", 0, "a");
            var c = Row("m1", 0, "c");
            var d = Row("m1", 1, "a");
            var view = buffer.CreateView();

            // as the machine detail frame does: details of one machine, by DataType then code
            view.SetItemFilter<Detail>(m => m.MachineID == "m1");
            view.SetItemSort<Detail>(m => m.DataType, "DataType", ListSortDirection.Ascending);
            view.SetItemSort<Detail>(m => m.Code, "Code");
            // Only m1 rows pass: c (type 0) comes first, then the type 1 rows by code, d ("a")
            // before a ("b").
            Assert.Equal(new object[] { c, d, a }, view);

            // rows of another data type never pass a typed filter
            buffer.Add("not a row");
            // The string added is not a Detail row, so the typed filter leaves it out and the
            // count stays at three.
            Assert.Equal(3, view.Count);
            Assert.DoesNotContain(b, view);
        }
    }
}
