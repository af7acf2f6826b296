/*
 * Holds one calendar item's text fields, set only by the constructor. Its accessors cut the start
 * string into day, month, year, hour and minute by position, assuming the layout yyyy-MM-dd
 * HH:mm:ss. The end value is only stored and returned.
 */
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
        /// <summary>
        /// Department list as a ";#"-delimited string, which is what containsAfdeling and the
        /// callers' matching expect.
        /// </summary>
        private string afdelingInfo;


        /// <summary>
        /// Values are stored as given; any of them may be empty when the source row lacked that
        /// field.
        /// </summary>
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
            // Wrapping the value in ";#" makes the test match a whole entry, so "B" matches
            // ";#A;#B;#" but not ";#AB;#". It throws if afdelingInfo is null.
            bool doesContainAfdeling = afdelingInfo.Contains(";#" + requestAfdeling + ";#");

            return doesContainAfdeling;
        }


        internal string getDay()
        {
            // Returns the day as two characters, for example "05", whereas getDayAsInt returns 5.
            return startDateTime.Substring(8, 2);
        }

        internal string getMonth()
        {
            return startDateTime.Substring(5, 2);
        }
        internal string getMonthAsString()
        {
            // Requires the full 19-character layout even though only the month is used, because it
            // builds a DateTime from all six parts. An impossible date or time throws.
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

            DateTime startDate = new DateTime(yearAsInt, monthAsInt, dayAsInt, hourAsInt, minutesAsInt, secondsAsInt);
            // "MMM" uses the current culture's abbreviated month name.
            return startDate.ToString("MMM");
        }

        internal string getHour()
        {
            // Two-character hour, used with getMinute to build the "kl. HH:mm" text.
            return startDateTime.Substring(11, 2);
        }

        internal string getMinute()
        {
            return startDateTime.Substring(14, 2);
        }

        internal int getDayAsInt()
        {
            // Int32.Parse throws FormatException if these characters are not digits.
            return Int32.Parse(startDateTime.Substring(8, 2));
        }

        internal int getMonthAsInt()
        {
            return Int32.Parse(startDateTime.Substring(5, 2));
        }

        internal int getYearAsInt()
        {
            return Int32.Parse(startDateTime.Substring(0, 4));
        }

    }
}
