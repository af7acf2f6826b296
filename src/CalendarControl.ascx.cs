/*
 * Renders a month calendar and an HTML list of events from a SharePoint "Kalender" list, read
 * through the Lists SOAP client and optionally narrowed by the "afd" query-string value.
 * loadAllDates fills the session entry cachedAllEvents with the public events, doing this once per
 * session. It also rebuilds daysToHighlight for the current filter, and OnCalendarDayRender reads
 * that list to style matching day cells. showInitialCalender runs on first load and loadDayEvents
 * runs on a date click; each builds event markup, adds it to ResultPanel and stores it in
 * cachedLayout, which MonthChange adds back after month navigation. loadAllDates has to run
 * earlier in the request than the methods that read the session entries it writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace VelbeLio
{
    public partial class CalendarControl : System.Web.UI.UserControl
    {

        /// <summary>
        /// Only a first, non-postback load fills the panel here. Controls added in code are not
        /// recreated on a postback, so the click and month-change handlers each add their own
        /// markup to ResultPanel again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //Gets the current layout session
            string output = "";
            try
            {
                output = (string)Session["cachedLayout"];
            }catch(Exception ex)
            {
                output = "";
            }

            //On a fullpagerefresh - load calendar from the inital render of events in each day
            if (!IsPostBack)
            {
                string afd = "";

                //Gets the afdeling information from the querystring
                try
                {
                    // QueryString returns null when "afd" is absent; the IsNullOrEmpty check below
                    // turns that into an empty string, which means every department. The label
                    // shows the raw value HTML-encoded.
                    afd = Request.QueryString["afd"];
                    lbl_debug.Text = HttpUtility.HtmlEncode(afd);
                }catch(Exception ex)
                {
                    afd = "";
                }

                if (String.IsNullOrEmpty(afd))
                {
                    afd = "";
                }

                //Loads all dates, the function checks session for cachedAllEvents
                loadAllDates(afd);

                // After the normalisation above afd is never null, so each branch passes either ""
                // (no filter) or the requested department to showInitialCalender.
                if (String.IsNullOrEmpty(afd))
                {
                    showInitialCalender("");
                }else{
                    if(afd == "")
                    {
                        showInitialCalender("");
                    }else
                    {
                        showInitialCalender(afd);
                    }
                }
            }
        }

        //Give each of the cells for a day CSS for highlighting
        protected void OnCalendarDayRender(object sender, DayRenderEventArgs e)
            {
                // Runs once for each day cell as the calendar renders, which comes after Page_Load
                // and the event handlers. It therefore sees the list loadAllDates stored in this
                // request or, on a month-change postback, the list kept from an earlier request.
                List<Event> daysToHighlight = new List<Event>();
                try
                {
                    // A missing entry gives an empty list. An entry of another type makes the cast
                    // throw, and the empty catch turns that into no highlighting at all.
                    daysToHighlight = (List<Event>)Session["daysToHighlight"] ?? new List<Event>();
                }catch(Exception ex){ }

                foreach (Event eventObject in daysToHighlight)
                    {
                        // Compares only the year, month and day of the event start, so an event at
                        // any time of day marks its whole day. Several events on one day just set
                        // the same class again.
                        if (e.Day.Date.Day == eventObject.getDayAsInt() && e.Day.Date.Month == eventObject.getMonthAsInt() && e.Day.Date.Year == eventObject.getYearAsInt())
                        {
                            e.Cell.CssClass = "SelectedDayStyle";
                        }
                    }
            }

        // Event handler to prevent outlining of date range click
        protected void Calendar1_PreRender(object sender, EventArgs e)
        {
            // PreRender runs after Calendar1_SelectionChanged has already read SelectedDate.
            // Clearing the selection here keeps the clicked value available to that handler while
            // stopping the calendar from drawing the day as selected.
            Calendar1.SelectedDates.Clear();

            List<Event> clickEvents = new List<Event>();
        }

        /// <summary>
        /// Builds the upcoming-events list. It walks the cached events in their stored order and
        /// keeps those that start today or later and match the department rule, stopping additions
        /// after ten. An empty requestAfdeling shows events of every department.
        /// </summary>
        private void showInitialCalender(string requestAfdeling)
        {
            StringBuilder output = new StringBuilder();
            List<Event> cachedAllEvents = new List<Event>();
            int countEvents = 0;

            output.Append("<h2>Kommende begivenheder</h2>");

            try
            {
                Boolean calendarLoadedBefore = false;
                // Only reads the cache. If loadAllDates could not fill it, the list stays empty
                // and only the heading is output.
                if(HttpContext.Current.Session["cachedAllEvents"] != null)
                {
                    calendarLoadedBefore = false;
                    if (calendarLoadedBefore)
                    {
                        cachedAllEvents = new List<Event>();
                    }
                    else
                    {
                        cachedAllEvents = (List<Event>)HttpContext.Current.Session["cachedAllEvents"];
                    }

                }
            }
            catch (Exception ex)
            {
            }

            foreach (Event eventObject in cachedAllEvents)
            {
                //Check if this event is upcoming, by comparing with present date from system
                string eventYear = eventObject.getStartDateTime().Substring(0, 4);
                // Start strings are sliced by position as yyyy-MM-dd HH:mm:ss: characters 0–3 are
                // the year, 5–6 the month and 8–9 the day. A shorter string makes Substring throw.
                string eventMonth = eventObject.getStartDateTime().Substring(5, 2);
                string eventDay = eventObject.getStartDateTime().Substring(8, 2);

                int eventYearAsInt = Int32.Parse(eventYear);
                int eventMonthAsInt = Int32.Parse(eventMonth);
                int eventDayAsInt = Int32.Parse(eventDay);

                // Compares dates only, so an event that started earlier today still counts as
                // upcoming.
                if (new DateTime(eventYearAsInt, eventMonthAsInt, eventDayAsInt) >= DateTime.Today)
                {
                    // countEvents rises only when markup is appended, so the cap is ten shown
                    // events, not ten examined. Events after the tenth are still looped over but
                    // skipped.
                    if (countEvents < 10) // Max shown upcoming dates
                    {
                        // The department field is a ";#"-delimited list, so wrapping the value in
                        // ";#" on both sides matches whole entries only. For example "B" matches
                        // ";#A;#B;#", but "A" does not match ";#AB;#".
                        if (eventObject.getAfdelingInfo().Contains(";#"+requestAfdeling+";#"))
                        {
                            output.Append("<div class='eventObject'>");
                            output.Append("<span class='eventDay'>" + eventObject.getDay() + "</span>");
                            output.Append("<span class='eventMonth'>" + eventObject.getMonthAsString() + "</span>");
                            // Title, location and description are HTML-encoded. Day, month name
                            // and time come straight from the start string.
                            output.Append("<span class='eventTitle'>" + HttpUtility.HtmlEncode(eventObject.getTitle()) + " <small>(kl. " + eventObject.getHour() + ":" + eventObject.getMinute() + ")</small></span> ");
                            output.Append("<div class='eventPlace'>" + HttpUtility.HtmlEncode(eventObject.getLocation()) + "</div><br/>");
                            output.Append("<div class='eventDescription'>" + HttpUtility.HtmlEncode(eventObject.getDescription()) + "</div><br/>");
                            output.Append("</div>");

                            countEvents += 1;
                        }else{
                            // When the department test fails but no department was requested, the
                            // event is shown anyway. This is what makes an empty filter list
                            // events of all departments.
                            if (requestAfdeling == "")
                            {
                                output.Append("<div class='eventObject'>");
                                output.Append("<span class='eventDay'>" + eventObject.getDay() + "</span>");
                                output.Append("<span class='eventMonth'>" + eventObject.getMonthAsString() + "</span>");
                                output.Append("<span class='eventTitle'>" + HttpUtility.HtmlEncode(eventObject.getTitle()) + " <small>(kl. " + eventObject.getHour() + ":" + eventObject.getMinute() + ")</small></span> ");
                                output.Append("<div class='eventPlace'>" + HttpUtility.HtmlEncode(eventObject.getLocation()) + "</div><br/>");
                                output.Append("<div class='eventDescription'>" + HttpUtility.HtmlEncode(eventObject.getDescription()) + "</div><br/>");
                                output.Append("</div>");

                                countEvents += 1;
                            }
                        }
                    }
                }

            }

            // Saved so that MonthChange can show the same list on a later postback without
            // recomputing it.
            Session["cachedLayout"] = output.ToString();
            ResultPanel.Controls.Add(new LiteralControl(output.ToString()));

        }


        //Shows the cached layout again when the month is changed
        public void MonthChange(Object sender, MonthChangedEventArgs e)
        {

            //out out session cached layout and replace it on panelresult
            string output = "";
            try
            {
                // A missing entry gives null here; a value of another type throws, and the catch
                // turns that into an empty string.
                output = (string)Session["cachedLayout"];
            }catch(Exception ex)
            {
                output = "";
            }

                // Without re-adding the cached markup, the panel would be empty after the user
                // moves to another month, because literals added in code do not survive the
                // postback.
                ResultPanel.Controls.Add(new LiteralControl(output));
        }
        // Event handler to show selected events under a date
        protected void Calendar1_SelectionChanged(Object sender, EventArgs e)
        {
            // Runs on the postback caused by clicking a day. Page_Load skipped its loading because
            // IsPostBack is true, so this handler reloads the dates itself.
            DateTime selectedDate = Calendar1.SelectedDate;
            
            lbl_ClickedDate.Text = selectedDate.Date.ToShortDateString();
            lbl_clicked.Text = "clicked!";

            //Extract date elements from clicked object
            String monthName = selectedDate.ToString("MMM");
            // "MMM" gives the current culture's abbreviated month name.
            lbl_SelectedDate.Text = selectedDate.Day.ToString() + ". " + monthName;
            lbl_SelectedYear.Text = selectedDate.Year.ToString();

            string afd = "";
            
            //Retrieves afdeling information from querystring
            try
            {
                // Re-read on every click so that the day list uses the same department filter as
                // the page's first load.
                afd = Request.QueryString["afd"];
            }catch(Exception ex){
                afd = "";
            }

            //Empty string if nothing was loaded
            if (String.IsNullOrEmpty(afd))
            {
                afd = "";
            }

            //Load all dates on click event click
            loadAllDates(afd);

            // Slices the short date string as day at 0–1, month at 3–4 and year at 6–9. This only
            // works if the server culture writes short dates day-first with two-digit day and
            // month and a four-digit year. The parts then line up with the zero-padded slices cut
            // from event start strings.
            string clickYear = selectedDate.Date.ToShortDateString().Substring(6, 4);
            string clickMonth = selectedDate.Date.ToShortDateString().Substring(3, 2);
            string clickDay = selectedDate.Date.ToShortDateString().Substring(0, 2);

            int clickYearAsInt = Int32.Parse(clickYear);
            int clickMonthAsInt = Int32.Parse(clickMonth);
            int clickDayAsInt = Int32.Parse(clickDay);

            // Passes the padded strings rather than the parsed numbers, because loadDayEvents
            // compares them as text against the event's substrings.
            loadDayEvents(clickYear, clickMonth, clickDay, afd);

        }

        /// <summary>
        /// Lists every cached event that starts on the clicked day, whether past or future and with
        /// no count limit. It uses the same department rule as showInitialCalender.
        /// </summary>
        private void loadDayEvents(string clickYear, string clickMonth, string clickDay, string afdeling)
        {

            StringBuilder output = new StringBuilder();

            //Retrieve cached events
            List<Event> cachedAllEvents = new List<Event>();
            try
            {
                Boolean calendarLoadedBefore = false;
                // If the cache is missing, no events are listed and the panel gets empty markup.
                if(HttpContext.Current.Session["cachedAllEvents"] != null)
                {
                    calendarLoadedBefore = false;
                    if (calendarLoadedBefore)
                    {
                        cachedAllEvents = new List<Event>();
                    }
                    else
                    {
                        cachedAllEvents = (List<Event>)HttpContext.Current.Session["cachedAllEvents"];
                    }

                }
            }
            catch (Exception ex)
            {

            }           

                foreach (Event eventObject in cachedAllEvents)
                {
                    string eventYear= eventObject.getStartDateTime().Substring(0, 4);
                    string eventMonth = eventObject.getStartDateTime().Substring(5, 2);
                    string eventDay = eventObject.getStartDateTime().Substring(8, 2);

                    // Uses plain string equality, so "03" and "3" would differ. Both sides here
                    // are fixed-width two- or four-character slices.
                    if ((clickYear == eventYear && clickMonth == eventMonth) && (clickDay == eventDay))
                    {
                        if (eventObject.getAfdelingInfo().Contains(";#" + afdeling + ";#"))
                        {
                            output.Append("<div class='eventObject'>");
                            output.Append("<span class='eventDay'>" + eventObject.getDay() + "</span>");
                            output.Append("<span class='eventMonth'>" + eventObject.getMonthAsString() + "</span>");
                            output.Append("<span class='eventTitle'>" + HttpUtility.HtmlEncode(eventObject.getTitle()) + " <small>(kl. " + eventObject.getHour() + ":" + eventObject.getMinute() + ")</small></span> ");
                            output.Append("<div class='eventPlace'>" + HttpUtility.HtmlEncode(eventObject.getLocation()) + "</div><br/>");
                            output.Append("<div class='eventDescription'>" + HttpUtility.HtmlEncode(eventObject.getDescription()) + "</div><br/>");
                            output.Append("</div>");
                        }else{
                            // As in showInitialCalender, an empty filter shows events whose
                            // department test failed, so every department appears.
                            if (afdeling == "")
                            {
                                output.Append("<div class='eventObject'>");
                                output.Append("<span class='eventDay'>" + eventObject.getDay() + "</span>");
                                output.Append("<span class='eventMonth'>" + eventObject.getMonthAsString() + "</span>");
                                output.Append("<span class='eventTitle'>" + HttpUtility.HtmlEncode(eventObject.getTitle()) + " <small>(kl. " + eventObject.getHour() + ":" + eventObject.getMinute() + ")</small></span> ");
                                output.Append("<div class='eventPlace'>" + HttpUtility.HtmlEncode(eventObject.getLocation()) + "</div><br/>");
                                output.Append("<div class='eventDescription'>" + HttpUtility.HtmlEncode(eventObject.getDescription()) + "</div><br/>");
                                output.Append("</div>");
                            }
                        }
                    }
                }

            // Replaces the cached upcoming-events layout, so a later month change redraws this
            // day's list instead.
            Session["cachedLayout"] = output.ToString();
            ResultPanel.Controls.Add(new LiteralControl(output.ToString()));

        }



        /// <summary>
        /// Makes sure the session holds all public events, calling the service only when
        /// cachedAllEvents is absent, then rebuilds daysToHighlight for requestAfdeling. The cache
        /// is stored without the department filter, so a change of department reuses it and only
        /// the highlight list differs.
        /// </summary>
        private void loadAllDates(string requestAfdeling)
        {
            //Retrieves events cached events!
            List<Event> cachedAllEvents = new List<Event>();
            List<Event> daysToHighlight = new List<Event>();

            try
            {
                Boolean calendarLoadedBefore = false;
                // Any exception during the fetch or parsing is swallowed. cachedAllEvents then
                // holds only the events gathered before the failure, possibly none, and the
                // session entry is not written, so the next call queries the service again.
                if (HttpContext.Current.Session["cachedAllEvents"] != null)
                {
                    calendarLoadedBefore = false;
                    if (calendarLoadedBefore)
                    {
                        cachedAllEvents = new List<Event>();
                    }
                    else
                    {
                        cachedAllEvents = (List<Event>)HttpContext.Current.Session["cachedAllEvents"];
                    }

                }
                else
                {
                    // The client takes its endpoint from the "ServiceReference1.ListsSoap"
                    // configuration, and the next line sets the Windows credentials it sends.
                    ServiceReference1.ListsSoapClient sp = new ServiceReference1.ListsSoapClient();
                    sp.ClientCredentials.Windows.ClientCredential = new System.Net.NetworkCredential("<username>", "<password>", "<domain>");
                    

                    // The empty viewName selects the list's default view.
                    string listName = "Kalender";
                    string viewName = "";
                    string rowCount = "0";
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlElement query = xmlDoc.CreateElement("Query");
                    XmlElement viewFields = xmlDoc.CreateElement("ViewFields");
                    XmlElement queryOptions = xmlDoc.CreateElement("QueryOptions");
                    // ExpandRecurrence makes each occurrence of a recurring event a separate row.
                    // The DateRangesOverlap condition with Year limits the rows to items
                    // overlapping the current year.
                    queryOptions.InnerXml = "<ExpandRecurrence>TRUE</ExpandRecurrence>";
                    query.InnerXml = "<Where><DateRangesOverlap><FieldRef Name=\"EventDate\" /><FieldRef Name=\"EndDate\" /><FieldRef Name=\"RecurrenceID\" /><Value Type='DateTime'><Year/></Value></DateRangesOverlap></Where>";

                    // The reply is a rowset whose rs:data element holds one z:row per item, with
                    // each field stored as an "ows_"-prefixed attribute.
                    XmlNode getListItemsResult = sp.GetListItems(listName, viewName, query, viewFields, rowCount, queryOptions, null);
                    sp.Close();
                    StringBuilder output = new StringBuilder();

                        foreach (System.Xml.XmlNode _outerChildNode in getListItemsResult)
                        {
                            if (_outerChildNode.Name == "rs:data")
                            {
                                output.Append("Total: " + _outerChildNode.ChildNodes.Count + "<br/><br/>");
                                for (int i = 0; i < _outerChildNode.ChildNodes.Count; i++)
                                {
                                    if (_outerChildNode.ChildNodes[i].Name == "z:row")
                                    {

                                        // Fields missing from a row stay as empty strings. An
                                        // empty start string would later make the slicing in the
                                        // highlight loop throw.
                                        string title = "";
                                        string description = "";
                                        string startDateTime = "";
                                        string endDateTime = "";
                                        string location = "";
                                        string afdeling = "";
                                        string readable = "";
                                        if (_outerChildNode.ChildNodes[i].Attributes["ows_Title"] != null)
                                        {
                                            title = _outerChildNode.ChildNodes[i].Attributes["ows_Title"].Value;
                                            output.Append("Title: " + _outerChildNode.ChildNodes[i].Attributes["ows_Title"].Value + "<br/>");
                                        }
                                        if (_outerChildNode.ChildNodes[i].Attributes["ows_Description"] != null)
                                        {
                                            description = _outerChildNode.ChildNodes[i].Attributes["ows_Description"].Value;
                                            output.Append("Description: " + _outerChildNode.ChildNodes[i].Attributes["ows_Description"].Value + "<br/>");
                                        }
                                        if (_outerChildNode.ChildNodes[i].Attributes["ows_EventDate"] != null)
                                        {
                                            startDateTime = _outerChildNode.ChildNodes[i].Attributes["ows_EventDate"].Value;
                                            output.Append("Start: " + _outerChildNode.ChildNodes[i].Attributes["ows_EventDate"].Value + "<br/>");
                                        }
                                        if (_outerChildNode.ChildNodes[i].Attributes["ows_EndDate"] != null)
                                        {
                                            endDateTime = _outerChildNode.ChildNodes[i].Attributes["ows_EndDate"].Value;
                                            output.Append("End: " + _outerChildNode.ChildNodes[i].Attributes["ows_EndDate"].Value + "<br/>");
                                        }
                                        if (_outerChildNode.ChildNodes[i].Attributes["ows_Location"] != null)
                                        {
                                            location = _outerChildNode.ChildNodes[i].Attributes["ows_Location"].Value;
                                            output.Append("Location: " + _outerChildNode.ChildNodes[i].Attributes["ows_Location"].Value + "<br/>");
                                        }
                                        if (_outerChildNode.ChildNodes[i].Attributes["ows_Offentligt"] != null)
                                        {
                                            readable = _outerChildNode.ChildNodes[i].Attributes["ows_Offentligt"].Value;
                                            output.Append("Offentligt: " + _outerChildNode.ChildNodes[i].Attributes["ows_Offentligt"].Value + "<br/>");
                                        }
                                        if (_outerChildNode.ChildNodes[i].Attributes["ows_Afdeling"] != null)
                                        {
                                            afdeling = _outerChildNode.ChildNodes[i].Attributes["ows_Afdeling"].Value;
                                            output.Append("Afdeling: " + _outerChildNode.ChildNodes[i].Attributes["ows_Afdeling"].Value + "<br/>");
                                        }

                                        if (_outerChildNode.ChildNodes[i].Attributes["ows_fRecurrence"] != null)
                                        {
                                            output.Append("Recurrence: " + _outerChildNode.ChildNodes[i].Attributes["ows_fRecurrence"].Value + "<br/>");
                                        }
                                        if (_outerChildNode.ChildNodes[i].Attributes["ows_RecurrenceData"] != null)
                                        {
                                            output.Append("Repeating: " + _outerChildNode.ChildNodes[i].Attributes["ows_RecurrenceData"].Value + "<br/>");
                                        }
                                        output.Append("<br/><hr/><br/>");

                                        // Only title, description, start, end, location and
                                        // department reach the Event; the recurrence attributes
                                        // are read but not kept.
                                        Event newEvent = new Event(title, description, startDateTime, endDateTime, location, afdeling);

                                        // Only rows whose Offentligt field is exactly "1" enter
                                        // the cache; all other rows are parsed and then dropped.
                                        if (readable == "1")
                                        {
                                            cachedAllEvents.Add(newEvent);
                                        }

                                    }
                                }
                            }
                        }
                }

                // Reached only after a successful fetch or after reading an existing cache. On a
                // cache hit it stores the same list again.
                Session["cachedAllEvents"] = cachedAllEvents;

            }
            catch (Exception ex)
            {
            }


            // create editable days to highlight from cachedAllEvents
            foreach (Event eventObject in cachedAllEvents)
            {
                // This loop runs outside the try. A start string shorter than 19 characters, or
                // one holding non-digits in these positions, throws here and propagates to the
                // caller.
                string eventYear= eventObject.getStartDateTime().Substring(0, 4);
                string eventMonth = eventObject.getStartDateTime().Substring(5, 2);
                string eventDay = eventObject.getStartDateTime().Substring(8, 2);
                string eventHour = eventObject.getStartDateTime().Substring(11, 2);
                string eventMinute = eventObject.getStartDateTime().Substring(14, 2);
                string eventSecond = eventObject.getStartDateTime().Substring(17, 2);

                int eventYearAsInt = Int32.Parse(eventYear);
                int eventMonthAsInt = Int32.Parse(eventMonth);
                int eventDayAsInt = Int32.Parse(eventDay);
                int eventHourAsInt = Int32.Parse(eventHour);
                int eventMinuteAsInt = Int32.Parse(eventMinute);
                int eventSecondAsInt = Int32.Parse(eventSecond);


                // An empty filter highlights the day of every cached event; otherwise only events
                // whose department list contains requestAfdeling are highlighted.
                if (requestAfdeling == "")
                {
                    DateTime eventDateTime = new DateTime(eventYearAsInt,eventMonthAsInt,eventDayAsInt,eventHourAsInt,eventMinuteAsInt,eventSecondAsInt);
                    daysToHighlight.Add(eventObject);                
                }else{

                    if (eventObject.getAfdelingInfo().Contains(";#" + requestAfdeling + ";#"))
                    {
                        DateTime eventDateTime = new DateTime(eventYearAsInt, eventMonthAsInt, eventDayAsInt, eventHourAsInt, eventMinuteAsInt, eventSecondAsInt);
                        daysToHighlight.Add(eventObject);
                    }
                }
            }
            // Read by OnCalendarDayRender while this page renders and on later postbacks.
            Session["daysToHighlight"] = daysToHighlight;


        }
    }
}
