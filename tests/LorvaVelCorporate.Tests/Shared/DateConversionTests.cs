/*
 * Checks AppUtility's date rewriting: a date string parsed in one format and printed in another, a
 * string that does not parse coming back unchanged, and a tick count printed in a given format.
 */
using System;
using LorvaVel.Shared;
using Xunit;

namespace LorvaVelCorporate.Tests.Shared
{
    public class DateConversionTests
    {
        [Theory]
        [InlineData("2024-01-05", "yyyy-MM-dd", "dd MMM yyyy", "05 Jan 2024")]
        [InlineData("2024-13-45", "yyyy-MM-dd", "dd MMM yyyy", "2024-13-45")]  // no date: unchanged
        public void DateIsRewrittenFromOneFormatIntoTheOther(string date, string from, string to, string expected)
        {
            Assert.Equal(expected, AppUtility.ConvertDateFromOneFormatIntoOther(date, from, to));
        }

        [Fact]
        public void TicksAreWrittenInTheFormat()
        {
            // These are the ticks of 9 March 2024 at 14:30; the time drops out because the format
            // names only month, day and year.
            long ticks = new DateTime(2024, 3, 9, 14, 30, 0).Ticks;
            Assert.Equal("Mar 09, 2024", AppUtility.ConvertDateFromTickToSpecificFormat(ticks, "MMM dd, yyyy"));
        }
    }
}
