/*
 * Lets the user view and change the delivery options of the fax kept in session under "faxObj". On
 * first load the fields are filled from that object. Saving checks any non-blank notification
 * email, writes every field back trimmed and returns to fmainpage.aspx. Back returns there without
 * saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using log4net;
using EvviFen;

    public partial class FaxOptions : System.Web.UI.Page
    {
        private static readonly ILog log = log4net.LogManager.GetLogger(typeof(FaxOptions));
        protected void Page_Load(object sender, EventArgs e)
        {
            // Fields are filled only on the first request, so values the user posts back are not
            // overwritten by the session copy before the click handlers read them.
            if (!this.Page.IsPostBack)
            {
                FXObject fxObj = Session["faxObj"] as FXObject;
                txtNotifyEmail.Value = fxObj.MessageEmailNotify;
                txtBilling.Value = fxObj.BillingCode;
                txtSchedule.Value = fxObj.MessageSchedule;
                txtTracking.Value = fxObj.MessageTracking;
                cboNOF.Checked = fxObj.NotifyOnFail;
                cboNOS.Checked = fxObj.NotifyOnSucess;
            }
        }

        protected void btnSelCP_Click(object sender, EventArgs e)
        {
            bool allOK = true;
            //validate notification email
            if (!string.IsNullOrEmpty(txtNotifyEmail.Value.Trim()))
            {
                // A blank email skips validation and keeps allOK true, so "  " trims to "" and is
                // saved with no notification address.
                allOK = ValidationCustom.Email(txtNotifyEmail.Value.Trim());
            }
            if (allOK)
            {
                FXObject fxObj = Session["faxObj"] as FXObject;
                fxObj.BillingCode = txtBilling.Value.Trim();
                fxObj.MessageSchedule = txtSchedule.Value.Trim();
                fxObj.MessageTracking = txtTracking.Value.Trim();
                fxObj.MessageEmailNotify = txtNotifyEmail.Value.Trim();
                fxObj.NotifyOnFail = cboNOF.Checked;
                fxObj.NotifyOnSucess = cboNOS.Checked;
                Session["faxObj"] = fxObj;
                Server.Transfer("fmainpage.aspx");
            }
            else
            {
                lblInfo.Text = "Invalid email address format. Please enter a valid email address";
            }
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            Server.Transfer("fmainpage.aspx");
        }
}
