/*
 * Serves as an xUnit class fixture: it is built once for a test class, before that class's tests
 * run. It writes seventeen rows into Kalender.xml, all dated relative to Today, and keeps those
 * dates so tests can compute the text they expect. Write with text replaces the file for a while,
 * and Write without text restores the full rowset. The constructor ends by waiting for the
 * program, so the first test meets a program that answers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Xunit;

namespace VelbeLio.Tests
{
    // Writes the list "Kalender" into LISTS_DIR, the stand-in's data folder that the test command gives
    // the program, with dates counted from today, and waits for the program to answer.
    public class ListData
    {
        /// <summary>
        /// Indexed by Month - 1 to build the expected month text.
        /// </summary>
        public static readonly string[] MonthAbbreviations = { "jan.", "feb.", "mar.", "apr.", "maj", "jun.", "jul.", "aug.", "sep.", "okt.", "nov.", "dec." };

        public DateTime Today = DateTime.Today;
        // Two other days of this month: Market holds a public Fritid event, Private only a private one.
        public DateTime Market;
        public DateTime Private;
        /// <summary>
        /// This is the 15th of the next month: starting from the 1st before AddMonths avoids
        /// clipping when today is the 31st.
        /// </summary>
        public DateTime NextMonth;
        /// <summary>
        /// Ends as the start of "Senere 10": Today plus 70 days at 08:15. That is both the latest
        /// start and the start of the last row.
        /// </summary>
        public DateTime LastStart;
        public string File;

        private readonly StringBuilder rows = new StringBuilder();
        /// <summary>
        /// The whole document, which Write() puts back after a test has replaced or deleted the
        /// file.
        /// </summary>
        private readonly string content;

        public ListData()
        {
            string folder = Environment.GetEnvironmentVariable("LISTS_DIR");
            Assert.False(String.IsNullOrEmpty(folder), "LISTS_DIR is not set: run the tests with the README's test command");
            File = Path.Combine(folder, "Kalender.xml");

            int[] offsets = { 1, 2, -1, -2 };
            // The offsets are tried in order, and only days in today's month are kept. At least
            // two always remain. On the last day, -1 and -2 remain. On the day before the last, +1
            // and -1 remain.
            DateTime[] others = Array.FindAll(Array.ConvertAll(offsets, o => Today.AddDays(o)), d => d.Month == Today.Month);
            Market = others[0];
            Private = others[1];
            NextMonth = new DateTime(Today.Year, Today.Month, 1).AddMonths(1).AddDays(14);

            // AddHours(18.5) gives 18:30, which the page is expected to show as "kl. 18:30".
            Row("Skolefest", "Fest for elever &amp; laerere.", Today.AddHours(18.5), "Aulaen", "1", ";#Skole;#");
            Row("Fritidslob", "Lob rundt om soen.", Today.AddHours(10), "Soparken", "1", ";#Fritid;#");
            Row("Lukket mode", "Kun for ledelsen.", Today.AddHours(12), "Kontoret", "0", ";#Skole;#");
            Row("Fritidsmarked", "Marked i hallen.", Market.AddHours(9), "Hallen", "1", ";#Fritid;#");
            Row("Hemmeligt mode", "Ikke offentligt &amp; lukket.", Private.AddHours(9), "Kontoret", "0", ";#Skole;#");
            // Forty days back is always in the past, so this row must never appear among the
            // coming events.
            Row("Gammel begivenhed", "Den er forbi.", Today.AddDays(-40).AddHours(9), "Aulaen", "1", ";#Skole;#");
            Row("Naeste maaned", "Midt i naeste maaned.", NextMonth.AddHours(11), "Aulaen", "1", ";#Administration;#");
            // Ten rows on days 61 to 70 push the coming list past its limit of ten.
            for (int i = 1; i <= 10; i++)
            {
                LastStart = Today.AddDays(60 + i).AddHours(8.25);
                Row("Senere " + i, "Langt ude i fremtiden.", LastStart, "Aulaen", "1", ";#Administration;#");
            }

            content = "<rs:data xmlns:rs=\"urn:schemas-microsoft-com:rowset\" xmlns:z=\"#RowsetSchema\">\n" + rows + "</rs:data>\n";
            Write();
            Browser.WaitForProgram();
        }

        public void Write(string text = null)
        {
            // A null argument restores the fixture's own content.
            System.IO.File.WriteAllText(File, text ?? content);
        }

        public static string Stamp(DateTime time)
        {
            // The invariant culture keeps the separators independent of the machine's culture.
            return time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        // The values are written as they stand in the XML file: "&amp;" is an "&" of the list.
        private void Row(string title, string description, DateTime start, string location, string offentligt, string afdeling)
        {
            // Values are concatenated raw, so callers must pass them already XML-escaped.
            rows.Append("  <z:row ows_Title=\"" + title + "\" ows_Description=\"" + description + "\" ows_EventDate=\"" + Stamp(start)
                + "\" ows_EndDate=\"" + Stamp(start.AddHours(1)) + "\" ows_Location=\"" + location + "\" ows_Offentligt=\"" + offentligt
                + "\" ows_Afdeling=\"" + afdeling + "\" />\n");
        }
    }
}
