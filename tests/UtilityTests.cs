/*
 * Checks the Persian-date conversions in both directions, their handling of out-of-range and
 * non-numeric input, the parts read from a date string, and thousands grouping.
 */
using System;
using Xunit;
using FormUtility;

namespace Tests
{
    /// <summary>
    /// FormUtility.Utility: the Persian-date conversions the data-entry forms save and load by, and
    /// the thousands separator their cells show.
    /// </summary>
    public class UtilityTests
    {
        [Theory]
        [InlineData(2024, 1, 1, "11/010/1402")]
        public void MiladiToShamsi_And_ShamsiToMiladi_RoundTrip(int y, int m, int d, string shamsi)
        {
            var u = new FormUtility.Utility();
            Assert.Equal(shamsi, u.MiladiToShamsi(new DateTime(y, m, d)));
            // Converting back must return the same DateTime, so both methods agree on the string
            // layout.
            Assert.Equal(new DateTime(y, m, d), u.ShamsiToMiladi(shamsi));
        }

        [Theory]
        [InlineData("1/1/1200")]
        [InlineData("1/0/1402")]
        public void ShamsiToMiladi_OutOfRangeGivesNow(string shamsi)
        {
            // Out-of-range input returns the current time, which can only be bounded: the result
            // must fall between timestamps taken just before and just after the call.
            DateTime before = DateTime.Now;
            DateTime result = new FormUtility.Utility().ShamsiToMiladi(shamsi);
            Assert.InRange(result, before, DateTime.Now);
        }

        [Fact]
        public void ShamsiToMiladi_ThrowsOnTextThatIsNoDate()
        {
            // Non-numeric parts raise FormatException instead of falling back to the current time.
            Assert.Throws<FormatException>(() => new FormUtility.Utility().ShamsiToMiladi("a/b/c"));
        }

        [Fact]
        public void ShamsiParts_ReadByPosition()
        {
            var u = new FormUtility.Utility();
            // Day, month and year are taken by position from the day/month/year string; the
            // month-year form keeps the leading zero, while the number getters return plain ints.
            Assert.Equal("07/1402", u.ShamsiGetMonthYear("15/07/1402"));
            Assert.Equal(1402, u.ShamsiGetYear("15/07/1402"));
            Assert.Equal(7, u.ShamsiGetMonth("15/07/1402"));
            Assert.Equal(15, u.ShamsiGetDay("15/07/1402"));
        }

        [Theory]
        [InlineData("1234567.5", "1,234,567.5")]
        [InlineData("-1234", "-1,234")]
        [InlineData("مبلغ", "مبلغ")]
        public void Seprate_PutsThousandsSeparators(string text, string expected)
        {
            // Digits left of the point are grouped in threes, a leading minus is kept, and text
            // with no number comes back unchanged.
            Assert.Equal(expected, FormUtility.Utility.Seprate(text));
        }
    }
}
