/*
 * Three plain period types: a range of year and month, a range of years, and an exact start and
 * end date.
 */
using System;

namespace FormUtility
{
    public class MonthlyTime
    {
        public int StartYear;
        public int StartMonth;
        public int EndYear;
        public int EndMonth;
    }
    public class YearlyTime
    {
        public int StartYear;
        public int EndYear;
    }
    public class CustomTime
    {
        public DateTime StartDay;
        public DateTime EndDay;
    }
}
