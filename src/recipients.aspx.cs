/*
 * Shows the session's recipients in a grid and returns to the main page.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class recipients : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            // Bound only on the first load; postbacks rely on the grid's view state.
            grdRecipients.DataSource = Session["recipients"];
            grdRecipients.DataBind();
        }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        Server.Transfer("fmainpage.aspx");
    }
}
