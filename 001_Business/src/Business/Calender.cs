using System;

namespace Business {
    public class Calender {
        public DateTime PersianToMiladi(String y, String m, string d) {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            DateTime md = pc.ToDateTime(Convert.ToInt32(y), Convert.ToInt32(m), Convert.ToInt32(d), 0, 0, 0, 0);
            return md;
        }

        public string MiladiToPersian(DateTime md) {
            System.Globalization.PersianCalendar pc = new System.Globalization.PersianCalendar();
            string ret = String.Format("{2}/{1}/{0}", pc.GetYear(md), pc.GetMonth(md), pc.GetDayOfMonth(md));
            return ret;
        }

    }
}
