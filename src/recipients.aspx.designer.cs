public partial class recipients
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Label lblStatus1;
    protected System.Web.UI.WebControls.Label lblStatus2;
    protected System.Web.UI.WebControls.Label lblStatus3;
    protected System.Web.UI.HtmlControls.HtmlButton btnBack;
    protected System.Web.UI.WebControls.GridView grdRecipients;
}
