public partial class manualentry
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lblStatus1;
    protected System.Web.UI.WebControls.Label lblStatus2;
    protected System.Web.UI.WebControls.Label lblStatus3;
    protected System.Web.UI.HtmlControls.HtmlButton btnBack;
    protected System.Web.UI.HtmlControls.HtmlButton btnAdd;
    protected System.Web.UI.HtmlControls.HtmlInputText txtName;
    protected System.Web.UI.HtmlControls.HtmlInputText txtCompany;
    protected System.Web.UI.HtmlControls.HtmlInputText txtFax;
    protected System.Web.UI.WebControls.Label lblError;
}
