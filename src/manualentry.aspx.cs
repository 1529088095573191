/*
 * Adds one hand-typed recipient to the session's recipient list and returns to the main page; an
 * empty fax number keeps the user here with an error.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using EvviFen;

public partial class manualentry : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Only the fax number is required, and because of Trim a number made only of spaces counts
        // as empty.
        if (string.IsNullOrEmpty(txtFax.Value.Trim()))
        {
            lblError.Text = "Please enter a fax number.";
        }
        else
        {
            // Raw, as the main page's typed recipient is.
            List<FXRecipient> recips = Session["recipients"] as List<FXRecipient>;
            recips.Add(new FXRecipient(txtName.Value.Trim(), txtCompany.Value.Trim(), txtFax.Value.Trim(), "", "", true));
            Session["recipients"] = recips;
            // Server.Transfer runs the main page within this same request.
            Server.Transfer("fmainpage.aspx");
        }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        Server.Transfer("fmainpage.aspx");
    }
}
