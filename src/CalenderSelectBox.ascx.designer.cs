namespace VelbeLio
{

    public partial class CalenderSelectBox
    {
        protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    }
}
