public partial class startscanpage
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lblStatus1;
    protected System.Web.UI.WebControls.Label lblStatus2;
    protected System.Web.UI.WebControls.Label lblStatus3;
    protected System.Web.UI.WebControls.Label lblDocName;
    protected System.Web.UI.HtmlControls.HtmlButton btnSend;
}
