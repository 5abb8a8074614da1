using Xunit;
using ZALRIZA.AppBase.Common;

namespace Module.ReportXlsx.Tests
{
    /// <summary>The fee report heads each fee type with its number in Chinese (SourceFee).</summary>
    public class FeeHeadingNumberTests
    {
        [Theory]
        [InlineData(1, "一")]
        [InlineData(10, "十")]
        [InlineData(11, "十一")]
        [InlineData(20, "二十")]
        [InlineData(105, "一百零五")]
        [InlineData(110, "一百一十")]
        [InlineData(10005, "一万零五")]
        [InlineData(100000, "十万")]
        public void Numbers_ReadAsChineseNumerals(int number, string text)
        {
            Assert.Equal(text, IntToChinese.GetchineseString(number));
        }
    }
}
