/*
 * Department drop-down that stores the chosen value and index in session, then reloads the same
 * page with the value as the "afd" query-string parameter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace VelbeLio
{
    public partial class CalenderSelectBox : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string afd = "";
            int selectedIndex = 0;
            //index is set in session
            try{
                afd = (string)Session["afd"];
                // Unboxing a missing afdIndex entry throws, and the catch then falls back to index
                // 0, the first item.
                selectedIndex = (int)Session["afdIndex"];

            }catch(Exception ex){
                afd = "";
                selectedIndex = 0;
            }
            if (!IsPostBack)
            {
                // Set only on first load, so that a postback keeps the user's new choice for
                // SelectedIndexChanged to read.
                DropDownList1.SelectedIndex=selectedIndex;
            }
        }

        protected void DropDownList1_SelectedIndexChanged(Object sender, EventArgs e)
    {
        string afd = DropDownList1.SelectedItem.Value;
        int index = DropDownList1.SelectedIndex;

        Session["afd"] = afd;
        Session["afdIndex"] = index;
        Session["view"] = "";
        // The redirect starts a fresh GET, so on the reloaded page IsPostBack is false and
        // controls reading "afd" from the query string take their first-load path with the new
        // value. URL-encoding keeps characters such as "&" inside the value.
        Response.Redirect(Request.Path + "?afd=" + HttpUtility.UrlEncode(afd));
        }

    }
}
