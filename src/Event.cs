using System;

namespace VelbeLio
{
    public class Event
    {

        private string title;
        private string description;
        private string startDateTime;
        private string endDateTime;
        private string location;
        private string afdelingInfo;


        public Event(string title, string description, string startDateTime, string endDateTime, string location, string afdelingInfo)
        {
            this.title = title;
            this.description = description;

            this.startDateTime = startDateTime;
            this.endDateTime = endDateTime;

            this.location = location;
            this.afdelingInfo = afdelingInfo;
        }

        public string getTitle()
        {
            return title;
        }

        public string getDescription()
        {
            return description;
        }

        public string getStartDateTime()
        {
            return startDateTime;
        }

        public string getEndDateTime()
        {
            return endDateTime;
        }


        public string getLocation()
        {
            return location;
        }

        public string getAfdelingInfo()
        {
            return afdelingInfo;
        }
        public bool containsAfdeling(string requestAfdeling)
        {
            bool doesContainAfdeling = afdelingInfo.Contains(";#" + requestAfdeling + ";#");

            return doesContainAfdeling;
        }


        internal string getDay()
        {
            string day = "";

            day = startDateTime.Substring(8, 2);

            return day;
        }

        internal string getMonth()
        {
            string month = "";

            month = startDateTime.Substring(5, 2);

            return month;
        }
        internal string getMonthAsString()
        {
            string year = startDateTime.Substring(0, 4);
            string month = startDateTime.Substring(5, 2);
            string day = startDateTime.Substring(8, 2);

            string hour = startDateTime.Substring(11, 2);
            string minutes = startDateTime.Substring(14, 2);
            string seconds = startDateTime.Substring(17, 2);

            int yearAsInt = Int32.Parse(year);
            int monthAsInt = Int32.Parse(month);
            int dayAsInt = Int32.Parse(day);

            int hourAsInt = Int32.Parse(hour);
            int minutesAsInt = Int32.Parse(minutes);
            int secondsAsInt = Int32.Parse(seconds);

            DateTime today = new DateTime(yearAsInt, monthAsInt, dayAsInt, hourAsInt, minutesAsInt, secondsAsInt);
            return today.ToString("MMM");
        }

        internal string getHour()
        {
            string hour = "";

            hour = startDateTime.Substring(11, 2);

            return hour;
        }

        internal string getMinute()
        {
            string minute = "";

            minute = startDateTime.Substring(14, 2);

            return minute;
        }

        internal int getDayAsInt()
        {
            int day = 0;

            day = Int32.Parse(startDateTime.Substring(8, 2));

            return day;
        }

        internal int getMonthAsInt()
        {
            int month = 0;

            month = Int32.Parse(startDateTime.Substring(5, 2));

            return month;
        }

        internal int getYearAsInt()
        {
            int year = 0;

            year = Int32.Parse(startDateTime.Substring(0, 4));

            return year;
        }

    }
}
