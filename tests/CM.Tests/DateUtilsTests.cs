/*
 * Checks DateUtils: period start and end for a given day, keyword dates relative to today, parsing
 * with an exact format, and adding weekdays. Fixed dates make the expected values exact, apart
 * from the keyword test, which works from DateTime.Today.
 */
using System;
using CM.Utils;
using Xunit;

namespace CM.Tests
{
    public class DateUtilsTests
    {
        //2024-05-15 是星期三，第二季度
        private static readonly DateTime Day = new DateTime(2024, 5, 15, 10, 30, 0);

        [Theory]
        [InlineData("Week", "2024-05-13", "2024-05-19")]
        [InlineData("Month", "2024-05-01", "2024-05-31")]
        [InlineData("Season", "2024-04-01", "2024-06-30")]
        [InlineData("Year", "2024-01-01", "2024-12-31")]
        public void StartAndEndByType_KeepTheTimeOfDay(string type, string start, string end)
        {
            // The time of day is kept: for Week, Wednesday 15 May at 10:30 gives Monday 13 May
            // 10:30 to Sunday 19 May 10:30, and Season gives the quarter, 1 April to 30 June.
            Assert.Equal(DateTime.Parse(start).Add(Day.TimeOfDay), DateUtils.GetTimeStartByType(type, Day));
            Assert.Equal(DateTime.Parse(end).Add(Day.TimeOfDay), DateUtils.GetTimeEndByType(type, Day));
        }

        [Fact]
        public void Week_SundayIsTheLastDay()
        {
            //2024-03-10 是星期日：周一 03-04 至周日 03-10
            DateTime sunday = new DateTime(2024, 3, 10);
            // A Sunday ends its week rather than starting one: Sunday 10 March belongs to the week
            // from Monday 4 March, and the end is that same Sunday.
            Assert.Equal(new DateTime(2024, 3, 4), DateUtils.GetTimeStartByType("Week", sunday));
            Assert.Equal(sunday, DateUtils.GetTimeEndByType("Week", sunday));
        }

        [Fact]
        public void StartAndEndByType_UnknownTypeThrows()
        {
            // Assert.Throws matches the exact type, so an unknown type such as "Day" must throw
            // Exception itself, not a subclass.
            Assert.Throws<Exception>(() => DateUtils.GetTimeStartByType("Day", Day));
            Assert.Throws<Exception>(() => DateUtils.GetTimeEndByType("Day", Day));
        }

        [Fact]
        public void GetTime_Keywords()
        {
            DateTime today = DateTime.Today;
            // Only the date part is compared, as the keyword results may carry a time of day.
            Assert.Equal(today, DateUtils.GetTime("Today").Value.Date);
            // LastWeekYesterday is a week and one day back: today minus 7 minus 1, so 8 days.
            Assert.Equal(today.AddDays(-8), DateUtils.GetTime("LastWeekYesterday").Value.Date);
            Assert.Equal(new DateTime(today.AddMonths(-1).Year, today.AddMonths(-1).Month, 1), DateUtils.GetTime("LastMonthFirst").Value.Date);
            Assert.Equal(new DateTime(today.Year + 1, 12, 31), DateUtils.GetTime("NextYearEnd").Value.Date);
            // WeekFirst is checked only for being a Monday, not for which Monday it is.
            Assert.Equal(DayOfWeek.Monday, DateUtils.GetTime("WeekFirst").Value.DayOfWeek);
        }

        [Theory]
        [InlineData("15/05/2024 08:00", "dd/MM/yyyy HH:mm", "2024-05-15 08:00")]
        [InlineData("2024/05/15", "yyyy-MM-dd", null)]
        [InlineData(null, "yyyy-MM-dd", null)]
        public void GetTime_ParsesWithTheFormat_NullWhenItCannot(string text, string format, string expected)
        {
            // Parsing follows the format exactly: "2024/05/15" with yyyy-MM-dd gives null, and
            // null text gives null instead of throwing.
            Assert.Equal(expected == null ? (DateTime?)null : DateTime.Parse(expected), DateUtils.GetTime(text, format));
        }

        [Theory]
        [InlineData("2024-05-17", 1, "2024-05-20")]
        [InlineData("2024-05-20", -1, "2024-05-17")]
        public void AddWeekdays_SkipsTheWeekend(string start, int days, string expected)
        {
            // Weekends are skipped both ways: Friday 17 May plus 1 is Monday 20 May, and Monday
            // minus 1 is back to Friday.
            Assert.Equal(DateTime.Parse(expected), DateUtils.AddWeekdays(DateTime.Parse(start), days));
        }
    }
}
