/*
 * Central form of the fax workflow: it shows and saves the sender ("sender") and message
 * ("faxObj") settings held in session and routes to the address book, options, cover page, manual
 * entry and recipient pages. Each navigation handler first calls SavePageInfo so edits made here
 * survive the Server.Transfer. Continue may add a typed recipient and the selected cover page,
 * then moves to the scan page only when at least one recipient exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using log4net;
using EvviFen;
    public partial class fMainPage : System.Web.UI.Page
    {
        private static readonly ILog log = log4net.LogManager.GetLogger(typeof(fMainPage));
        /// <summary>
        /// The page object is rebuilt on every request, so this reference lasts only for the
        /// current request; the session entry is the lasting copy.
        /// </summary>
        FXObject faxObj;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                Sender snd = Session["sender"] as Sender;
                this.txtSenderName.Value = snd.SenderName;
                this.txtSenderComp.Value = snd.SenderCompany;
                if (Session["faxObj"] != null)
                {
                    faxObj = Session["faxObj"] as FXObject;
                    txtNote.Value = faxObj.MessageNote;
                    txtSubject.Value = faxObj.MessageSubject;
                    cboHold.Checked = faxObj.IsOnHold;
                }
                // Unboxing cast: the session value "enEX" must hold a bool, and it alone decides
                // whether the Exchange address book button is shown.
                bool enEX = (bool)Session["enEX"];
                if (enEX == true)
                {
                    btnExchangeAB.Visible = true;
                }
                else
                {
                    btnExchangeAB.Visible = false;
                }
                if (Session["recipients"] != null)
                {
                    List<FXRecipient> recips = Session["recipients"] as List<FXRecipient>;
                    // The button label shows the count, e.g. three stored recipients give
                    // "Recipients (3)".
                    if (recips.Count > 0)
                    {
                        btnRecipients.Visible = true;
                        btnRecipients.InnerText = string.Format("Recipients ({0})", recips.Count);
                    }
                }
            }
        }
        protected void btnContinue_Click(object sender, EventArgs e)
        {
            int recipCount = 0;
            List<FXRecipient> recips = Session["recipients"] as List<FXRecipient>;
            // Saving comes before the recipient check, so subject, note and priority are kept even
            // when the error message is shown instead of moving on.
            SavePageInfo();
            //if there is a recipient added in text boxes
            if (!string.IsNullOrEmpty(this.txtRecipientFax.Value.Trim()))
            {
                // The typed name and fax number become one more recipient before counting, e.g. an
                // empty list plus a typed fax gives a count of 1, which lets the user continue.
                recips.Add(new FXRecipient(txtRecipientName.Value.Trim(), "", txtRecipientFax.Value.Trim(), "", "", true));
                Session["recipients"] = recips;
            }
            recipCount = recips.Count;
            if (recipCount > 0)
            {
                //if cover page selected
                List<AttachDoc> attachDocs = Session["attachDocs"] as List<AttachDoc>;
                if (Session["CP"] != null)
                {
                    // The cover page chosen on the cover page screen is appended as the last item
                    // of the attachment list before scanning starts.
                    attachDocs.Add(Session["CP"] as AttachDoc);
                    Session["attachDocs"] = attachDocs;
                }
                Server.Transfer("startscanpage.aspx");
            }
            else
            {
                lblError.Text = "Please enter one or more recipients to continue.";
            }
        }

        protected void btnFAB_click(object sender, EventArgs e)
        {
            SavePageInfo();
            // Passing false drops this page's form and query string values in the transfer; the
            // type value "FX" or "EX" tells the address book page which book to open.
            Server.Transfer("faddressbook.aspx?type=FX", false);
        }

        protected void btnEAB_click(object sender, EventArgs e)
        {
            SavePageInfo();
            Server.Transfer("faddressbook.aspx?type=EX", false);
        }

        protected void btnFaxOptions_Click(object sender, EventArgs e)
        {
            SavePageInfo();
            Server.Transfer("faxoptions.aspx");
        }

        protected void btnCoverPage_Click(object sender, EventArgs e)
        {
            SavePageInfo();
            Server.Transfer("coverpage.aspx");
        }

        protected void btnManualEntry_Click(object sender, EventArgs e)
        {
            SavePageInfo();
            Server.Transfer("manualentry.aspx");
        }

        protected void btnRecipients_Click(object sender, EventArgs e)
        {
            SavePageInfo();
            Server.Transfer("recipients.aspx");

        }
        private void SavePageInfo()
        {
            faxObj = Session["faxObj"] as FXObject;
            faxObj.IsOnHold = cboHold.Checked;
            faxObj.MessageNote = txtNote.Value;
            faxObj.MessageSubject = txtSubject.Value.Trim();
            // The selected priority option's value must be numeric text; Convert.ToInt32 throws
            // FormatException otherwise.
            faxObj.Priority = Convert.ToInt32(selPriority.Value);
            Session["faxObj"] = faxObj;
            Sender snd = Session["sender"] as Sender;
            snd.SenderName = txtSenderName.Value.Trim();
            snd.SenderCompany = txtSenderComp.Value.Trim();
            Session["sender"] = snd;
        }

}
