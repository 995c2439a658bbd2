/*
 * Date helpers for week boundaries, a one-day span and a Chinese-style date string.
 * GetWeekStartDay treats Sunday as the first day of the week, while GetWeekStart treats Monday as
 * the first day, so the two can return different days for the same week. DateApart is a mutable
 * value type holding a start and an end.
 */
using System;


namespace Thesis.Utility
{
    /// <summary>
    /// 日期工具类
    /// </summary>
    public class DateTimeUtility
    {
        /// <summary>
        /// 获取指定时间星期起始时间
        /// 星期日为第一天
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public static DateTime GetWeekStartDay(DateTime date)
        {
            DayOfWeek day = date.DayOfWeek;
            // DayOfWeek counts Sunday as 0, so stepping back that many days lands on Sunday: a
            // Wednesday (3) goes back 3 days. The time of day is dropped first, so the result is
            // midnight.
            return new DateTime(date.Year, date.Month, date.Day).AddDays(-(int)day);
        }

        /// <summary>
        /// 获取今天所处星期的起始时间（0点起始）
        /// 以周一为第一天
        /// </summary>
        /// <returns></returns>
        public static DateTime GetWeekStart()
        {

            DateTime today=DateTime.Today;

            // 今天是本周的第几天？
            DayOfWeek dayOfWeek = today.DayOfWeek;
            int nDay = 0;
            // Monday has no case and keeps nDay at 0, so on a Monday the result is today itself.
            // Sunday counts as day 6 and goes back to the previous Monday.
            switch (dayOfWeek)
            {
                   // 周一开始
                case DayOfWeek.Tuesday:
                    nDay = 1;
                    break;

                case DayOfWeek.Wednesday:
                    nDay = 2;
                    break;

                case DayOfWeek.Thursday:
                    nDay = 3;
                    break;

                case DayOfWeek.Friday:
                    nDay = 4;
                    break;

                case DayOfWeek.Saturday:
                    nDay = 5;
                    break;


                case DayOfWeek.Sunday:
                    nDay = 6;
                    break;


            }

            DateTime dateTime;            
                    
            //本周起始日期（周一）
            dateTime = today.AddDays(-nDay);
            
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0);
        }


        /// <summary>
        /// 返回当天时间段
        /// </summary>
        /// <param name="day"></param>
        /// <returns></returns>
        public static DateApart GetWholeDay(DateTime day)
        {
            // The span runs from 23:59:59 on the previous day to 23:59:59 on the given day,
            // exactly 24 hours; the input's time of day is ignored.
            DateTime yesterday = day.AddDays(-1);
            yesterday = new DateTime(yesterday.Year, yesterday.Month, yesterday.Day, 23, 59, 59);
            DateTime today = new DateTime(day.Year, day.Month, day.Day, 23, 59, 59);

            return new DateApart(yesterday, today);
        }


        /// <summary>
        /// 格式化日期时间 2007年2月14日 9:20
        /// </summary>
        /// <param name="date"></param>
        /// <param name="withTime"></param>
        /// <returns></returns>
        public static string StringFormat(DateTime date, bool withTime)
        {
            string dateStr;

            const string format = "{0}年{1}月{2}日";
            dateStr = string.Format(format, date.Year, date.Month, date.Day);

            if (withTime)
            {
                // Only minutes are zero-padded; year, month, day and hour are not, giving for
                // example 9:05 rather than 09:05.
                dateStr += string.Format(" {0}:{1}", date.Hour, date.Minute.ToString().PadLeft(2, '0'));
            }



            return dateStr;
        }



        /// <summary>
        /// Because this is a struct with setters, a copy returned from a method or property changes
        /// independently of the original.
        /// </summary>
        public struct DateApart
        {
            private DateTime _dateStart;
            private DateTime _dateEnd;

            public DateApart(DateTime dateStart, DateTime dateEnd)
            {
                this._dateStart = dateStart;
                this._dateEnd = dateEnd;
            }

            public DateTime DateEnd
            {
                get { return _dateEnd; }
                set { this._dateEnd = value; }
            }


            public DateTime DateStart
            {
                get { return _dateStart; }
                set { this._dateStart = value; }
            }

        }
    }
}
