public partial class fAddressBook
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lblStatus1;
    protected System.Web.UI.WebControls.Label lblStatus2;
    protected System.Web.UI.WebControls.Label lblStatus3;
    protected System.Web.UI.HtmlControls.HtmlButton btnBack;
    protected System.Web.UI.HtmlControls.HtmlButton btnSave;
    protected System.Web.UI.WebControls.GridView grdAddressBook;
    protected System.Web.UI.WebControls.Label lblPage;
    protected System.Web.UI.WebControls.HiddenField txtClientIP;
}
