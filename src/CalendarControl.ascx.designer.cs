namespace VelbeLio
{

    public partial class CalendarControl
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Calendar Calendar1;
        protected global::System.Web.UI.WebControls.Label lbl_ClickedDate;
        protected global::System.Web.UI.WebControls.Label lbl_debug;
        protected global::System.Web.UI.WebControls.Label lbl_SelectedDate;
        protected global::System.Web.UI.WebControls.Label lbl_SelectedYear;
        protected global::System.Web.UI.WebControls.Label lbl_mode;
        protected global::System.Web.UI.WebControls.Label lbl_clicked;
        protected global::System.Web.UI.WebControls.Label lbl_lastYear;
        protected global::System.Web.UI.WebControls.Label lbl_lastMonth;
        protected global::System.Web.UI.WebControls.Label lbl_lastDay;
        protected global::System.Web.UI.WebControls.Panel ResultPanel;
    }
}
