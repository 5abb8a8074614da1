using AccountRows;
using CustomVisualRows;
using UserFieldRowManagerFrameUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// The row manager user field's value as the document generator's data provider reads it: the values of the rows its
    /// address names, across the row managers, in the year column it names.
    /// </summary>
    public class UserFieldRowManagerTests
    {
        [Fact]
        public void TheFieldSumsItsRowsValuesOfTheYearItNamesAndHasNoValueWithoutRows()
        {
            TDataRowManager Data = new TDataRowManager(null, null);
            TCustomVisualRowManager Visual = new TCustomVisualRowManager(Data);
            foreach (var Row in new[] { System.Tuple.Create("cash", 100m, 40m), System.Tuple.Create("bank", 25m, 10m), System.Tuple.Create("debt", -300m, -200m) })
            {
                TDataRow DataRow = new TDataRow(Data) { Id = Row.Item1 };
                TCustomVisualDataRow VisualRow = new TCustomVisualDataRow(Visual, DataRow);
                VisualRow.VisualValues[0] = Row.Item2;
                VisualRow.VisualValues[1] = Row.Item3;
            }
            TRowManagerFieldDataProviderItem Provider = new TRowManagerFieldDataProviderItem(Visual);

            TRowManagerFieldAddress Address = new TRowManagerFieldAddress();
            Address.RowIds.CommaText = "cash,bank";
            Assert.True(Provider.HandleFactoryId(Address.GetFactoryId()));
            Assert.Equal(125, Provider.ValueAsFloat(null, null, Address));
            // the opening value is the column of the year before
            Address.GetClosing = false;
            Assert.Equal(50, Provider.ValueAsFloat(null, null, Address));
            Address.RowIds.CommaText = "debt";
            Address.GetClosing = true;
            Address.Year = 1;
            Assert.Equal(-200, Provider.ValueAsFloat(null, null, Address));

            Address.RowIds.Clear();
            Assert.False(Provider.AnythingIn(null, null, Address, false));
        }
    }
}
