using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class startscanpage : System.Web.UI.Page
{
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(startscanpage));

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            // Each fax gets a new document name; the device files the scan as
            // <ftpDir>\<docname>.pdf, where faxout waits for it.
            Session["docname"] = Guid.NewGuid().ToString("N");
            lblDocName.Text = Session["docname"].ToString();
            log.Debug("scan document name: " + lblDocName.Text);
        }
    }

    protected void btnSend_Click(object sender, EventArgs e)
    {
        Server.Transfer("faxout.aspx");
    }
}
