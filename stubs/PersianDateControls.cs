// Stand-in for the PersianDateControls library, which no registry serves: the one member this
// project calls, giving the Persian (solar hijri) date as yyyy/MM/dd.
using System;
using System.Globalization;

namespace PersianDateControls {
    public static class Convertor {
        public static string ToPersianDate(DateTime date) {
            PersianCalendar calendar = new PersianCalendar();
            return string.Format("{0:0000}/{1:00}/{2:00}", calendar.GetYear(date), calendar.GetMonth(date), calendar.GetDayOfMonth(date));
        }
    }
}
