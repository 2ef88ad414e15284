/*
 * Converts between Persian calendar dates and Gregorian DateTime values using the framework's
 * PersianCalendar.
 */
using System;

namespace Business {
    public class Calender {
        public DateTime PersianToMiladi(String y, String m, string d) {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            return pc.ToDateTime(Convert.ToInt32(y), Convert.ToInt32(m), Convert.ToInt32(d), 0, 0, 0, 0);
        }

        public string MiladiToPersian(DateTime md) {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            // The placeholders are reordered so the text reads day/month/year, without zero
            // padding.
            return String.Format("{2}/{1}/{0}", pc.GetYear(md), pc.GetMonth(md), pc.GetDayOfMonth(md));
        }

    }
}
