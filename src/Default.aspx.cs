/*
 * Handles a button click that queries the SharePoint "Kalender" list through the Lists SOAP
 * client, using the same query as the calendar control. It writes every returned row's fields into
 * ResultPanel as HTML-encoded text. Unlike the calendar control, it keeps rows regardless of their
 * Offentligt value and uses no session cache. The start value of the last row that has one is also
 * shown, reformatted, in lbl_Test1.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Net;

namespace VelbeLio
{
    public partial class Default : System.Web.UI.Page
    {
        
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            // Overwritten by each row that has a start date, so it ends up holding the last such
            // row's value, or empty if no row had one.
            string lastStartDateTime = "";

            try
            {
                // The client takes its endpoint from configuration; the next line sets the Windows
                // credentials it sends.
                ServiceReference1.ListsSoapClient sp = new ServiceReference1.ListsSoapClient();
                sp.ClientCredentials.Windows.ClientCredential = new System.Net.NetworkCredential("<username>", "<password>", "<domain>");

                string listName = "Kalender";
                string viewName = "";
                string rowCount = "0";
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement query = xmlDoc.CreateElement("Query");
                XmlElement viewFields = xmlDoc.CreateElement("ViewFields");
                XmlElement queryOptions = xmlDoc.CreateElement("QueryOptions");
                queryOptions.InnerXml = "<ExpandRecurrence>TRUE</ExpandRecurrence>";
                // Expands recurring events into separate occurrences and keeps only items
                // overlapping the current year, the same query the calendar control sends.
                query.InnerXml = "<Where><DateRangesOverlap><FieldRef Name=\"EventDate\" /><FieldRef Name=\"EndDate\" /><FieldRef Name=\"RecurrenceID\" /><Value Type='DateTime'><Year/></Value></DateRangesOverlap></Where>";

                XmlNode getListItemsResult = sp.GetListItems(listName, viewName, query, viewFields, rowCount, queryOptions, null);
                sp.Close();
                StringBuilder output = new StringBuilder();

                foreach (System.Xml.XmlNode result in getListItemsResult)
                {
                    // Only the rs:data child carries the rows; any other children of the reply are
                    // skipped.
                    if (result.Name == "rs:data")
                    {
                        // Counts every child node of rs:data, not just z:row elements.
                        output.Append("Total: " + result.ChildNodes.Count + "<br/><br/>");
                        for (int i = 0; i < result.ChildNodes.Count; i++)
                        {
                            if (result.ChildNodes[i].Name == "z:row")
                            {

                                if (result.ChildNodes[i].Attributes["ows_Title"] != null)
                                {
                                    // Each field value is HTML-encoded before it goes into the
                                    // markup.
                                    output.Append("Title: " + HttpUtility.HtmlEncode(result.ChildNodes[i].Attributes["ows_Title"].Value) + "<br/>");
                                }
                                if (result.ChildNodes[i].Attributes["ows_Description"] != null)
                                {
                                    output.Append("Description: " + HttpUtility.HtmlEncode(result.ChildNodes[i].Attributes["ows_Description"].Value) + "<br/>");
                                }
                                if (result.ChildNodes[i].Attributes["ows_EventDate"] != null)
                                {
                                    lastStartDateTime = result.ChildNodes[i].Attributes["ows_EventDate"].Value;
                                    output.Append("Start: " + HttpUtility.HtmlEncode(result.ChildNodes[i].Attributes["ows_EventDate"].Value) + "<br/>");
                                }
                                if (result.ChildNodes[i].Attributes["ows_EndDate"] != null)
                                {
                                    output.Append("End: " + HttpUtility.HtmlEncode(result.ChildNodes[i].Attributes["ows_EndDate"].Value) + "<br/>");
                                }
                                if (result.ChildNodes[i].Attributes["ows_Location"] != null)
                                {
                                    output.Append("Location: " + HttpUtility.HtmlEncode(result.ChildNodes[i].Attributes["ows_Location"].Value) + "<br/>");
                                }
                                if (result.ChildNodes[i].Attributes["ows_Offentligt"] != null)
                                {
                                    output.Append("Offentligt: " + HttpUtility.HtmlEncode(result.ChildNodes[i].Attributes["ows_Offentligt"].Value) + "<br/>");
                                }
                                if (result.ChildNodes[i].Attributes["ows_Afdeling"] != null)
                                {
                                    output.Append("Afdeling: " + HttpUtility.HtmlEncode(result.ChildNodes[i].Attributes["ows_Afdeling"].Value) + "<br/>");
                                }
                                if (result.ChildNodes[i].Attributes["ows_fRecurrence"] != null)
                                {
                                    output.Append("Recurrence: " + HttpUtility.HtmlEncode(result.ChildNodes[i].Attributes["ows_fRecurrence"].Value) + "<br/>");
                                }
                                if (result.ChildNodes[i].Attributes["ows_RecurrenceData"] != null)
                                {
                                    output.Append("Repeating: " + HttpUtility.HtmlEncode(result.ChildNodes[i].Attributes["ows_RecurrenceData"].Value) + "<br/>");
                                }

                                output.Append("<br/><hr/><br/>");
                            }
                        }
                    }
                }

                // The raw value is shown first, so it stays visible if the reformatting below
                // throws and the catch takes over.
                lbl_Test1.Text = lastStartDateTime;
                if (!String.IsNullOrEmpty(lastStartDateTime))
                {
                    // Slices yyyy-MM-dd HH:mm:ss by position and joins the parts again as
                    // yyyy.MM.dd HH,mm,ss.
                    string year = lastStartDateTime.Substring(0, 4);
                    string month = lastStartDateTime.Substring(5, 2);
                    string day = lastStartDateTime.Substring(8, 2);
                    string hour = lastStartDateTime.Substring(11, 2);
                    string minutes = lastStartDateTime.Substring(14, 2);
                    string seconds = lastStartDateTime.Substring(17, 2);

                    lbl_Test1.Text = year + "." + month + "." + day + " " + hour + "," + minutes + "," + seconds;
                }

                ResultPanel.Controls.Add(new LiteralControl(output.ToString()));
            }
            catch (Exception ex)
            {
                // A failure in the call, the parsing or the reformatting replaces the listing with
                // the exception's full text inside an h5 heading.
                ResultPanel.Controls.Add(new LiteralControl("<h5>" + ex.ToString() + "</h5>"));
            }
        }
    }
}
