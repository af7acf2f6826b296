/*
 * Checks the running page end to end, one test per behaviour, against the single ListData that
 * IClassFixture shares across the class. xUnit runs a class's tests one after another, so tests
 * that rewrite or delete Kalender.xml cannot disturb the others mid-run. They restore the file in
 * finally. Each test opens its own Browser, so sessions and drop-down choices never carry over
 * between tests. Expected values are computed from the fixture's dates rather than written as
 * fixed text.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace VelbeLio.Tests
{
    // Through the running program (see the README's test command): one test a job of the page, then
    // the rules that the jobs rest on.
    public class PageTests : IClassFixture<ListData>
    {
        private readonly ListData data;

        public PageTests(ListData data)
        {
            this.data = data;
        }

        [Fact]
        public async Task CalendarPage_MarksEventDaysAndListsComingEvents()
        {
            // A fresh browser, with no session and no department chosen.
            string page = await new Browser().Get("Default.aspx");

            Assert.True(Browser.IsMarked(page, data.Today));
            Assert.True(Browser.IsMarked(page, data.Market));
            Assert.Contains("<h2>Kommende begivenheder</h2>", page);
            // "dd" gives a two-digit day. The description's "&" appears HTML-encoded as "&amp;".
            Assert.Contains("<span class='eventDay'>" + data.Today.ToString("dd", CultureInfo.InvariantCulture) + "</span><span class='eventMonth'>"
                + ListData.MonthAbbreviations[data.Today.Month - 1] + "</span><span class='eventTitle'>Skolefest <small>(kl. 18:30)</small></span> "
                + "<div class='eventPlace'>Aulaen</div><br/><div class='eventDescription'>Fest for elever &amp; laerere.</div>", page);
        }

        [Fact]
        public async Task DayClick_ShowsClickedDateAndThatDaysEvents()
        {
            var browser = new Browser();
            await browser.Get("Default.aspx");
            // Clicking a day posts its day number, as the calendar link would.
            string page = await browser.PostBack("myCalender$Calendar1", Browser.DayArgument(data.Today).ToString());

            Assert.Equal("clicked!", Browser.Label(page, "myCalender_lbl_clicked"));
            Assert.Equal(data.Today.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture), Browser.Label(page, "myCalender_lbl_ClickedDate"));
            // This label shows the day without a leading zero, for example "5. " followed by the
            // month abbreviation.
            Assert.Equal(data.Today.Day + ". " + ListData.MonthAbbreviations[data.Today.Month - 1], Browser.Label(page, "myCalender_lbl_SelectedDate"));
            Assert.Equal(data.Today.Year.ToString(), Browser.Label(page, "myCalender_lbl_SelectedYear"));
            // Exactly two events are expected: "Lukket mode" is also today, but its row has "0".
            Assert.Equal(2, Browser.CountEvents(page));
            Assert.Contains("Skolefest", page);
            Assert.Contains("Fritidslob", page);
            Assert.DoesNotContain("Fritidsmarked", page);
        }

        [Fact]
        public async Task MonthChange_ShowsNextMonthMarkedAndTheListAgain()
        {
            var browser = new Browser();
            await browser.Get("Default.aspx");
            DateTime first = new DateTime(data.NextMonth.Year, data.NextMonth.Month, 1);
            // An ASP.NET Calendar argument of "V" plus a day number asks it to show the month
            // containing that day.
            string page = await browser.PostBack("myCalender$Calendar1", "V" + Browser.DayArgument(first));

            Assert.True(Browser.IsMarked(page, data.NextMonth));
            Assert.Contains("<h2>Kommende begivenheder</h2>", page);
            // The coming list stays the same whichever month the calendar shows.
            Assert.Contains("Skolefest", page);
        }

        [Fact]
        public async Task RawListing_ListsEveryItemOfTheList()
        {
            var browser = new Browser();
            await browser.Get("Default.aspx");
            // An empty target with the button's name and value posts as a plain click of Button1.
            string page = await browser.PostBack("", "", ("Button1", "Vis hele listen"));

            // Seventeen is the fixture's full row count, including the rows with "0".
            Assert.Contains("Total: 17<br/><br/>", page);
            Assert.Contains("Title: Hemmeligt mode<br/>Description: Ikke offentligt &amp; lukket.<br/>Start: " + ListData.Stamp(data.Private.AddHours(9))
                + "<br/>End: " + ListData.Stamp(data.Private.AddHours(10)) + "<br/>Location: Kontoret<br/>Offentligt: 0<br/>Afdeling: ;#Skole;#<br/>", page);
            // The label is expected to hold LastStart in the format "yyyy.MM.dd HH,mm,ss".
            Assert.Equal(data.LastStart.ToString("yyyy.MM.dd HH,mm,ss", CultureInfo.InvariantCulture), Browser.Label(page, "lbl_Test1"));

            // An empty list is listed too, with no start to show.
            data.Write("<rs:data xmlns:rs=\"urn:schemas-microsoft-com:rowset\" xmlns:z=\"#RowsetSchema\"></rs:data>");
            // The finally block puts the full list back so that later tests see all rows.
            try
            {
                page = await browser.PostBack("", "", ("Button1", "Vis hele listen"));

                Assert.Contains("Total: 0<br/><br/>", page);
                // No h5 appears, which is where an exception would be shown, as the last test
                // expects.
                Assert.DoesNotContain("<h5>", page);
                Assert.Equal("", Browser.Label(page, "lbl_Test1"));
            }
            finally
            {
                data.Write();
            }
        }

        [Fact]
        public async Task DepartmentChoice_ShowsOnlyThatDepartmentAndIsKept()
        {
            var browser = new Browser();
            await browser.Get("Default.aspx");
            // Both the event target and the posted value name the drop-down, as its auto-postback
            // would.
            string page = await browser.PostBack("mySelectBox$DropDownList1", "", ("mySelectBox$DropDownList1", "Skole"));

            Assert.Contains("<option selected=\"selected\" value=\"Skole\">", page);
            Assert.True(Browser.IsMarked(page, data.Today));
            Assert.False(Browser.IsMarked(page, data.Market));
            Assert.Contains("Skolefest", page);
            Assert.DoesNotContain("Fritidslob", page);

            page = await browser.PostBack("myCalender$Calendar1", Browser.DayArgument(data.Today).ToString());
            // Only Skolefest is expected: Fritidslob belongs to Fritid, and "Lukket mode" has "0".
            Assert.Equal(1, Browser.CountEvents(page));
            Assert.Contains("Skolefest", page);

            // Choosing the empty option lifts the department filter again.
            page = await browser.PostBack("mySelectBox$DropDownList1", "", ("mySelectBox$DropDownList1", ""));
            Assert.Contains("<option selected=\"selected\" value=\"\">", page);
            Assert.True(Browser.IsMarked(page, data.Market));
            Assert.Contains("Fritidslob", page);
        }

        [Fact]
        public async Task OnlyPublicEvents_AreMarkedAndListed()
        {
            string page = await new Browser().Get("Default.aspx");

            Assert.False(Browser.IsMarked(page, data.Private));
            Assert.DoesNotContain("Lukket mode", page);
            Assert.DoesNotContain("Hemmeligt mode", page);
        }

        [Fact]
        public async Task ComingEvents_LeaveOutPastOnesAndStopAtTen()
        {
            string page = await new Browser().Get("Default.aspx");

            // "Senere 10" starts last, so it falls outside the ten.
            Assert.Equal(10, Browser.CountEvents(page));
            Assert.DoesNotContain("Gammel begivenhed", page);
            Assert.DoesNotContain("Senere 10", page);

            // Events of other departments take no place among the ten.
            page = await new Browser().Get("Default.aspx?afd=Administration");
            // Filtered to Administration, "Naeste maaned" and "Senere 1" to "Senere 9" fill the
            // ten. "Senere 9" showing proves other departments were left out before the limit was
            // applied.
            Assert.Equal(10, Browser.CountEvents(page));
            Assert.Contains("Senere 9", page);
        }

        [Fact]
        public async Task AfdQuery_MarksAndListsOnlyThatDepartment_EmptyShowsAll()
        {
            string page = await new Browser().Get("Default.aspx?afd=Skole");

            // The label echoes the afd value from the query.
            Assert.Equal("Skole", Browser.Label(page, "myCalender_lbl_debug"));
            Assert.True(Browser.IsMarked(page, data.Today));
            Assert.False(Browser.IsMarked(page, data.Market));
            Assert.Contains("Skolefest", page);
            Assert.DoesNotContain("Fritidslob", page);

            page = await new Browser().Get("Default.aspx?afd=");
            Assert.True(Browser.IsMarked(page, data.Market));
            Assert.Contains("Fritidslob", page);

            page = await new Browser().Get("Default.aspx?afd=R%26D");
            // "%26" arrives as "&", and the label shows it HTML-encoded.
            Assert.Contains("<span id=\"myCalender_lbl_debug\">R&amp;D</span>", page);
        }

        [Fact]
        public async Task RawListing_OfAMissingList_ShowsTheException()
        {
            var browser = new Browser();
            await browser.Get("Default.aspx");
            // The file is deleted after the page has loaded, so only the raw listing meets the
            // missing list.
            File.Delete(data.File);
            try
            {
                string page = await browser.PostBack("", "", ("Button1", "Vis hele listen"));

                Assert.Contains("<h5>System.ServiceModel.FaultException", page);
                Assert.Contains("Listen findes ikke: Kalender", page);
            }
            finally
            {
                // Recreates the file for the class's other tests.
                data.Write();
            }
        }
    }
}
