/*
 * Checks the enum helpers. GetEnumDescription gives a member's Description text or null. The three
 * list builders pair each member with its int value, its name or the enum value itself. The
 * display name comes from Description and falls back to the member name. List items are read only
 * as object, so Prop pulls their properties by reflection.
 */
using System.ComponentModel;
using System.Linq;
using AlriVik.Infrastucture.Common;
using Xunit;

namespace AlriVik.Tests
{
    public class EnumUtilTests
    {
        /// <summary>
        /// The values 3 and 7 are not consecutive, so the test shows IntCode is the member's value,
        /// not its position.
        /// </summary>
        public enum Stock
        {
            [Description("Steel bar")]
            Steel = 3,
            Wood = 7
        }

        /// <summary>
        /// A missing property gives GetProperty null and then a NullReferenceException, which fails
        /// the test.
        /// </summary>
        private static object Prop(object item, string name) => item.GetType().GetProperty(name).GetValue(item);

        [Fact]
        public void DescriptionIsReadFromTheMemberOrIsNull()
        {
            Assert.Equal("Steel bar", Stock.Steel.GetEnumDescription());
            Assert.Null(Stock.Wood.GetEnumDescription());
        }

        [Fact]
        public void CodeNameListsPairEachValueWithItsDescriptionOrName()
        {
            var ints = typeof(Stock).EnumToIntCodeName().Cast<object>().ToList();
            Assert.Equal(new object[] { 3, 7 }, ints.Select(i => Prop(i, "IntCode")));
            Assert.Equal(new[] { "Steel bar", "Wood" }, ints.Select(i => (string)Prop(i, "Name")));

            var codes = typeof(Stock).EnumToCodeName().Cast<object>().ToList();
            // Code is the member name, so Steel stays "Steel" even though it has a description.
            Assert.Equal(new object[] { "Steel", "Wood" }, codes.Select(i => Prop(i, "Code")));

            var enums = typeof(Stock).EnumToEnumCodeName().Cast<object>().ToList();
            Assert.Equal(new object[] { Stock.Steel, Stock.Wood }, enums.Select(i => Prop(i, "EnumCode")));
        }
    }
}
