/*
 * Turns period names and date keywords into DateTime values. GetTimeStartByType and
 * GetTimeEndByType move a given moment to the first or last day of its week, month, quarter
 * ("Season") or year, and keep the time of day. GetTime maps keyword strings onto those two
 * methods, first shifting DateTime.Now by a period, and otherwise parses a string in an exact
 * format. AddWeekdays separately steps a date by a count of Monday-to-Friday days.
 */
using System;
using System.Globalization;

namespace CM.Utils
{
    public class DateUtils
    {
        /// <summary>
        /// 根据时间类型获取时间(开始)
        /// </summary>
        public static DateTime GetTimeStartByType(string timeType, DateTime now)
        {
            // Only "Week", "Month", "Season" and "Year" are accepted; anything else, including
            // null, throws.
            switch (timeType)
            {
                case "Week":
                    // Weeks start on Monday. DayOfWeek numbers Sunday as 0, so (n + 6) % 7 is the
                    // number of days since Monday: for a Wednesday (3 + 6) % 7 = 2, two days back,
                    // and for a Sunday it is 6 days back.
                    return now.AddDays(-((int)now.DayOfWeek + 6) % 7);
                case "Month":
                    return now.AddDays(-now.Day + 1);
                case "Season":
                    // (Month - 1) % 3 is the month's place in its quarter. May gives 4 % 3 = 1, so
                    // the date goes one month back to April, and the next line moves it to day 1.
                    DateTime startDay = now.AddMonths(0 - (now.Month - 1) % 3);
                    return startDay.AddDays(-startDay.Day + 1);
                case "Year":
                    return now.AddDays(-now.DayOfYear + 1);
                default:
                    throw new Exception("Invalid TimeType");
            }
        }

        /// <summary>
        /// 根据时间类型获取时间(结束)
        /// </summary>
        public static DateTime GetTimeEndByType(string timeType, DateTime now)
        {
            switch (timeType)
            {
                case "Week":
                    // Adds the days left until Sunday, the complement of the start offset; a
                    // Wednesday gets 6 - 2 = 4 days.
                    return now.AddDays(6 - ((int)now.DayOfWeek + 6) % 7);
                case "Month":
                    // Goes to the next month, then to that month's first day, then one day back.
                    // From the 31st before a 28-day month, AddMonths clamps to the 28th, the next
                    // step gives day 1 of that month, and minus one day gives the 31st again.
                    DateTime month = now.AddMonths(1);
                    month = month.AddDays(-now.AddMonths(1).Day + 1);
                    return month.AddDays(-1);
                case "Season":
                    // Moves to the last month of the quarter first: May gives 3 - 1 - 1 = 1 month
                    // forward to June, and the same next-month-minus-one-day steps as Month then
                    // give June 30.
                    DateTime endday = now.AddMonths(3 - (now.Month - 1) % 3 - 1);
                    DateTime season = endday.AddMonths(1);
                    season = season.AddDays(-endday.AddMonths(1).Day + 1);
                    return season.AddDays(-1);
                case "Year":
                    // Subtracting the next year's day-of-year from the same moment one year on
                    // lands on 31 December of the current year.
                    DateTime years = now.AddYears(1);
                    return years.AddDays(-years.DayOfYear);
                default:
                    throw new Exception("Invalid TimeType");
            }
        }

        /// <summary>
        /// 依据时间格式获取当前时间
        /// </summary>
        /// <param name="time">时间关键字或时间字符串</param>
        /// <param name="format">时间格式</param>
        public static DateTime? GetTime(string time, string format = "yyyy-MM-dd")
        {
            // A null string yields null instead of throwing. Keyword matching is ordinal and
            // case-sensitive, so "today" falls through to parsing. Keyword results keep the
            // current time of day, and relative keywords shift DateTime.Now by a day, week, month,
            // quarter or year before the period start or end is taken.
            if (time == null)
                return null;
            else if (time.Equals("Today"))
                return DateTime.Now;
            else if (time.Equals("Yesterday"))
                return DateTime.Now.AddDays(-1);
            else if (time.Equals("Tomorrow"))
                return DateTime.Now.AddDays(1);
            else if (time.Equals("LastWeekToday"))
                return DateTime.Now.AddDays(-7);
            else if (time.Equals("NextWeekToday"))
                return DateTime.Now.AddDays(7);
            else if (time.Equals("LastMonthToday"))
                return DateTime.Now.AddMonths(-1);
            else if (time.Equals("NextMonthToday"))
                return DateTime.Now.AddMonths(1);
            else if (time.Equals("LastWeekYesterday"))
                return DateTime.Now.AddDays(-1).AddDays(-7);
            else if (time.Equals("NextWeekYesterday"))
                return DateTime.Now.AddDays(-1).AddDays(7);
            else if (time.Equals("LastMonthYesterday"))
                return DateTime.Now.AddDays(-1).AddMonths(-1);
            else if (time.Equals("NextMonthYesterday"))
                return DateTime.Now.AddDays(-1).AddMonths(1);
            else if (time.Equals("MonthFirst"))
                return GetTimeStartByType("Month", DateTime.Now);
            else if (time.Equals("LastMonthFirst"))
                return GetTimeStartByType("Month", DateTime.Now.AddMonths(-1));
            else if (time.Equals("NextMonthFirst"))
                return GetTimeStartByType("Month", DateTime.Now.AddMonths(1));
            else if (time.Equals("MonthEnd"))
                return GetTimeEndByType("Month", DateTime.Now);
            else if (time.Equals("LastMonthEnd"))
                return GetTimeEndByType("Month", DateTime.Now.AddMonths(-1));
            else if (time.Equals("NextMonthEnd"))
                return GetTimeEndByType("Month", DateTime.Now.AddMonths(1));
            else if (time.Equals("WeekFirst"))
                return GetTimeStartByType("Week", DateTime.Now);
            else if (time.Equals("LastWeekFirst"))
                return GetTimeStartByType("Week", DateTime.Now.AddDays(-7));
            else if (time.Equals("NextWeekFirst"))
                return GetTimeStartByType("Week", DateTime.Now.AddDays(7));
            else if (time.Equals("WeekEnd"))
                return GetTimeEndByType("Week", DateTime.Now);
            else if (time.Equals("LastWeekEnd"))
                return GetTimeEndByType("Week", DateTime.Now.AddDays(-7));
            else if (time.Equals("NextWeekEnd"))
                return GetTimeEndByType("Week", DateTime.Now.AddDays(7));
            else if (time.Equals("SeasonFirst"))
                return GetTimeStartByType("Season", DateTime.Now);
            else if (time.Equals("LastSeasonFirst"))
                return GetTimeStartByType("Season", DateTime.Now.AddMonths(-3));
            else if (time.Equals("NextSeasonFirst"))
                return GetTimeStartByType("Season", DateTime.Now.AddMonths(3));
            else if (time.Equals("SeasonEnd"))
                return GetTimeEndByType("Season", DateTime.Now);
            else if (time.Equals("LastSeasonEnd"))
                return GetTimeEndByType("Season", DateTime.Now.AddMonths(-3));
            else if (time.Equals("NextSeasonEnd"))
                return GetTimeEndByType("Season", DateTime.Now.AddMonths(3));
            else if (time.Equals("YearFirst"))
                return GetTimeStartByType("Year", DateTime.Now);
            else if (time.Equals("LastYearFirst"))
                return GetTimeStartByType("Year", DateTime.Now.AddYears(-1));
            else if (time.Equals("NextYearFirst"))
                return GetTimeStartByType("Year", DateTime.Now.AddYears(1));
            else if (time.Equals("YearEnd"))
                return GetTimeEndByType("Year", DateTime.Now);
            else if (time.Equals("LastYearEnd"))
                return GetTimeEndByType("Year", DateTime.Now.AddYears(-1));
            else if (time.Equals("NextYearEnd"))
                return GetTimeEndByType("Year", DateTime.Now.AddYears(1));
            else
            {
                // Any string that is not a keyword must match format exactly under the invariant
                // culture. A mismatch or any exception gives null, and a parsed result has no time
                // of day unless format includes one.
                try
                {
                    DateTime dateTime = DateTime.Now;
                    if (DateTime.TryParseExact(time, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTime))
                    {
                        return dateTime;
                    }
                }
                catch (Exception)
                {
                }
                return null;
            }
        }

        //根据指定时间+指定天数，判断跳过周天
        public static DateTime AddWeekdays(DateTime time, int days)
        {
            // Steps one calendar day at a time in the direction of the sign of days and counts
            // only days that land on Monday to Friday. Friday plus 1 passes Saturday and Sunday
            // and returns Monday, and days of 0 returns time as given, even if it is a weekend.
            DateTime dateTime = time;
            int absDays = days;
            if (days < 0)
            {
                absDays = days * -1;
            }
            for (int i = 0; i < absDays; )
            {
                if (days > 0)
                {
                    dateTime = dateTime.AddDays(1);
                }
                else if (days < 0)
                {
                    dateTime = dateTime.AddDays(-1);
                }
                DayOfWeek dayOfWeek = dateTime.DayOfWeek;
                if (dayOfWeek == DayOfWeek.Saturday || dayOfWeek == DayOfWeek.Sunday)
                {
                    // A weekend day moves the date but does not advance i, so the loop runs until
                    // absDays weekdays have been passed.
                    continue;
                }
                else
                {
                    i++;
                }
            }
            return dateTime;
        }
    }
}
