/*
 * Sends the scanned document as a fax when the page first loads. It builds the scan's PDF path
 * from session values, waits a few seconds for that file to appear, and adds it as a non-merge
 * attachment to a copy of the session's document list. SendFaxDis then passes the session's
 * message settings, recipients, sender and documents to the dispatcher client. The send counts as
 * a success only when the returned text parses as a 64-bit integer, which is shown as the message
 * ID. The two SendFax overloads build similar requests for the wfApi service instead.
 * btnStartAgain_click clears the session's recipients, documents and "CP" value before returning
 * to the main page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

using EvviFen;


public partial class faxout : System.Web.UI.Page
{
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(faxout));
    string attachment = string.Empty;
    /// <summary>
    /// Stays empty unless a send is made, so a missing scan file ends in the failure message.
    /// </summary>
    string msgID = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
       if (!this.IsPostBack)
        {
            try
            {
                // Throws if "ftpDir" or "docname" is missing; the outer catch logs the error and
                // shows the failure message.
                attachment = Session["ftpDir"].ToString() + "\\" + Session["docname"].ToString() + ".pdf";
                // A copy, so the scan added below is not kept in the session list for a reload.
                List<AttachDoc> attachDocs = new List<AttachDoc>(Session["attachDocs"] as List<AttachDoc>);

                log.Debug("att location: " + attachment);
                // If the file never appears, nothing is sent and the parse below fails.
                if (this.FindFile(attachment))
                {  
                    log.Debug("pushing to welsarix...");
                    AttachDoc doc = new AttachDoc();
                    doc.CoverPageName = "scanDoc";
                    doc.CoverPagePath = attachment;
                    doc.IsMergeDoc = false;
                    // Only the copy gets the scan, so a reload sends it once, not twice.
                    attachDocs.Add(doc);
                    try
                    {                    
                        msgID = SendFaxDis(Session["faxObj"] as FXObject, Session["recipients"] as List<FXRecipient>, Session["sender"] as Sender, attachDocs);
                        log.Debug("msg sent result: " + msgID);
                    }
                    catch (Exception ex)
                    {
                        log.Error("Fax Transmit Err: " + ex.Message);
                        // The new exception reaches the outer catch, which logs it again and shows
                        // the same failure text as any other error.
                        throw new Exception("Fax transmission error: " + ex.Message);
                    }
                }
                long tmpmsgID = 0;
                // Only a numeric result is treated as a message ID; an empty string or an error
                // text from the dispatcher shows the failure text.
                if (Int64.TryParse(msgID, out tmpmsgID))
                    lblInfo.Text = "Message successfully transferred to WelsaRix server. Message ID: " + msgID;
                else
                    lblInfo.Text = "Problem sending fax to WelsaRix!";
            }
            catch (Exception ex)
            {
                log.Error("Faxoout Error: " + ex.Message);
                lblInfo.Text = "Problem sending fax to WelsaRix!";
            }
        }
    } 

    private bool FindFile(string attachment)
    {
        // Checks up to three times and sleeps 3 s after each miss, so a file that never appears
        // costs 9 s. A hit sets i to cnt, and the following i++ ends the loop without sleeping.
        int cnt = 3;
        bool filePresent = false;
        int i = 0;

        while (i < cnt)
        {
            if (System.IO.File.Exists(attachment))
            {
                filePresent = true;
                i = cnt;
            }

            if (!filePresent)
                System.Threading.Thread.Sleep(3000);
            i++;
        }
        log.Debug("att found: " + filePresent.ToString());
        return filePresent;
    }
  
    /// <summary>
    /// Sends one file to one recipient through wfApi, with fixed values for the message-level
    /// settings.
    /// </summary>
    private string SendFax(string filepath, string name, string fax, bool raw)
    {
        string msgId = string.Empty;
        // Reads the whole file into memory and passes its bytes as the only document in the
        // request.
        byte[] b = System.IO.File.ReadAllBytes(filepath);
        log.Debug(b.GetLength(0).ToString());

        EvviFen.FXAPI.wfApi wfapi = new EvviFen.FXAPI.wfApi();
        // Session["UID"] must hold a number that fits in a long, or Convert.ToInt64 throws.
        msgId = wfapi.SendMessage(Convert.ToInt64(Session["UID"].ToString()),
                    "",
                    "",
                    "Fax",
                    "",
                    "",
                    "",
                    50,
                    false,
                    true,
                    true,
                    null,
                    null,
                    new string[] { name },
                    new string[] { String.Empty },
                    new string[] { fax },
                    new bool[] { raw },
                    new string[] { String.Empty },
                    new bool[] { false }, new bool[] { false },
                    new string[] { Session.SessionID },
                    new string[] { String.Empty },
                    new object[] { b }, new bool[] { false }
                );


        return msgId;
    }

    private string SendFax(FXObject faxMsg, List<FXRecipient> recipients, Sender user, List<AttachDoc> documents)
    {

        string sendResult = string.Empty;

        // Parallel arrays indexed by recipient order, so the entries at index i in every array
        // describe the same recipient.
        string[] chkName = new string[recipients.Count];
        string[] compName = new string[recipients.Count];
        string[] faxNumber = new string[recipients.Count];
        bool[] israw = new bool[recipients.Count];
        string[] sNotifyEMail = new string[recipients.Count];
        bool[] nof = new bool[recipients.Count];
        bool[] mss = new bool[recipients.Count];

        int i = 0;
        foreach (FXRecipient rec in recipients)
        {

            chkName[i] = rec.RecipientName;
            compName[i] = rec.RecipientCompany;
            faxNumber[i] = rec.RecipientFax;
            israw[i] = rec.IsRaw;
            // The notify e-mail and both notify flags are message-level values repeated for each
            // recipient.
            sNotifyEMail[i] = faxMsg.MessageEmailNotify;

            nof[i] = faxMsg.NotifyOnFail;
            mss[i] = faxMsg.NotifyOnSucess;

            i++;
        }

        string[] coverPageName = new string[documents.Count];
        string[] coverPagePath = new string[documents.Count];
        object[] fileBytes = new object[documents.Count];
        bool[] isMerge = new bool[documents.Count];

        i = 0;
        foreach (AttachDoc d in documents)
        {
            coverPageName[i] = d.CoverPageName;
            coverPagePath[i] = d.CoverPagePath;
            // No bytes are sent for these documents, only their names and paths.
            fileBytes[i] = null;
            isMerge[i] = d.IsMergeDoc;
            i++;
        }


        EvviFen.FXAPI.wfApi api = new EvviFen.FXAPI.wfApi();
        // Tracking is sent as a single label/value pair, "Tracking Key" with the message's
        // tracking text.
        sendResult = api.SendMessage(Convert.ToInt64(Session["UID"].ToString())
            , user.SenderName, user.SenderCompany, faxMsg.MessageSubject
            , faxMsg.MessageNote, faxMsg.BillingCode, faxMsg.MessageSchedule, faxMsg.Priority,
            faxMsg.IsOnHold, true, true, new string[] { "Tracking Key" }, new string[] { faxMsg.MessageTracking },
            chkName, compName, faxNumber, israw, sNotifyEMail, nof, mss, coverPageName, coverPagePath, fileBytes, isMerge);

        return sendResult;
    }


    /// <summary>
    /// Builds the dispatcher's recipient, document and tracking arrays and sends them in a single
    /// call; it returns whatever string the dispatcher gives back.
    /// </summary>
    private string SendFaxDis(FXObject faxMsg, List<FXRecipient> recipients, Sender user, List<AttachDoc> documents)
    {
        string sendResult = string.Empty;
        bool emailPreview = false;

        List<EvviFen.FXDISP.OBDocument> docs = new List<EvviFen.FXDISP.OBDocument>();
        List<EvviFen.FXDISP.OBRecipient> recipientList = new List<EvviFen.FXDISP.OBRecipient>();
        List<EvviFen.FXDISP.TrackRec> trackingInfo = new List<EvviFen.FXDISP.TrackRec>();

        EvviFen.FXDISP.TrackRec track = new EvviFen.FXDISP.TrackRec();

        foreach (FXRecipient rec in recipients)
        {
            EvviFen.FXDISP.OBRecipient recipient = new EvviFen.FXDISP.OBRecipient();
            // The fax number is used as both the canonical and the display address.
            recipient.CanonicalAddr = recipient.DisplayAddr = rec.RecipientFax;
            if (rec.IsRaw)
                recipient.AddressType = 9;
            else
                recipient.AddressType = 2;
            recipient.CompanyName = rec.RecipientCompany;
            recipient.Name = rec.RecipientName;
            recipient.ContactTypeID = 1;
            // An empty array rather than null, so each recipient is sent with no per-recipient
            // notifications.
            recipient.NotifyList = new EvviFen.FXDISP.OBNotify[0];

            recipientList.Add(recipient);  
        }

        foreach (AttachDoc d in documents)
        {
            EvviFen.FXDISP.OBDocument doc = new EvviFen.FXDISP.OBDocument();
            doc.FileName = d.CoverPageName;
            doc.AttachSourcePath = d.CoverPagePath;
            doc.IsMerge = d.IsMergeDoc;
            doc.FileBytes = null;

            // Merge documents are sent by ID, so CoverPageID must parse as a long; an empty ID
            // throws FormatException. Non-merge documents such as the scan are sent as attachments
            // and their ID is never read.
            if (d.IsMergeDoc)
            {
                doc.DocType = EvviFen.FXDISP.DocTypes.NORMAL;
                doc.DocumentID = Convert.ToInt64(d.CoverPageID);                
            }
            else   
                doc.DocType = EvviFen.FXDISP.DocTypes.ATTACHMENT;

            docs.Add(doc);          
        }

        bool cp;
        // Session["CP"] null gives cp true and emailPreview true; an empty value gives cp true and
        // emailPreview false; any non-empty value gives cp false and emailPreview false.
        if (Session["CP"] != null)
        {
            if (!string.IsNullOrEmpty(Session["CP"].ToString()))
                cp = false;
            else
                cp = true;
        }
        else
        {
            cp = true;
            emailPreview = true;
        }

        track.DisplayLabel = "Tracking Key";
        track.TrackValue = faxMsg.MessageTracking;
        trackingInfo.Add(track);

        log.Debug("sending to dispatcher...");

        // The client is opened before Send and closed after it for this one request.
        EvviFen.FXDISP.wfDispatcherClient api = new EvviFen.FXDISP.wfDispatcherClient();
        api.Open();
        // Priority comes before schedule here, the reverse of the wfApi order above.
        sendResult = api.Send(Session["UID"].ToString()
            , user.SenderName, user.SenderCompany, faxMsg.MessageSubject
            , faxMsg.MessageNote, faxMsg.BillingCode, faxMsg.Priority, faxMsg.MessageSchedule , faxMsg.IsOnHold, faxMsg.NotifyOnSucess, faxMsg.NotifyOnFail ,
                                emailPreview ,cp, docs.ToArray(), recipientList.ToArray(), trackingInfo.ToArray());
        api.Close();

        return sendResult;
    }

    protected void btnStartAgain_click(object sender, EventArgs e)
    {
        // Fresh empty lists, so the next fax starts with no recipients or documents and no "CP"
        // value.
        Session["recipients"] = new List<FXRecipient>();
        Session["attachDocs"] = new List<AttachDoc>();
        Session["CP"] = null;
        Server.Transfer("fmainpage.aspx");

    }
}
