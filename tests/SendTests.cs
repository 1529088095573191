/*
 * Sends faxes through the running site and checks what the dispatcher recorded in the outbox
 * files: fields, recipient order and types, documents, tracking, cover pages, and the failure when
 * no scan arrives.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public class SendTests
{
    /// <summary>
    /// JavaScriptSerializer turns outbox JSON arrays into ArrayList holding dictionaries; this
    /// returns one element of such an array.
    /// </summary>
    private static Dictionary<string, object> Item(object list, int index)
    {
        return (Dictionary<string, object>)((ArrayList)list)[index];
    }

    [Fact]
    public void SentFaxIsRecordedWithItsFieldsAndStartAgainClearsRecipients()
    {
        var b = new Browser().Get("fMainPage.aspx").Post("btnFaxOptions");
        b.Post("btnSelCP", "txtBilling", "B-9", "txtSchedule", "2026-12-24 08:00", "txtTracking", "TRK-42", "cboNOF", "on");
        b.Post("btnManualEntry").Post("btnAdd", "txtName", "Una", "txtCompany", "U Co", "txtFax", "+1 555 0400");

        // The main page fields are posted with Continue, so the typed recipient joins after the
        // manually entered one.
        string messageId = b.ContinueScanAndSend(true, "txtSenderName", "Ann Lee", "txtSubject", "Offer", "selPriority", "100",
            "cboHold", "on", "txtRecipientName", "Tom", "txtRecipientFax", "+1 555 0999");
        Assert.Contains("Message successfully transferred to WelsaRix server. Message ID: " + messageId, b.Text);
        var sent = Browser.Outbox(messageId);
        // Every recorded value is a string; hold and notify on failure were ticked, notify on
        // success was not.
        Assert.Equal(new[] { "Ann Lee", "Offer", "B-9", "2026-12-24 08:00", "100", "true", "false", "true" },
            new[] { "senderName", "subject", "billingCode", "schedule", "priority", "hold", "notifySuccess", "notifyFail" }.Select(k => sent[k]));
        Assert.Equal(2, ((ArrayList)sent["recipients"]).Count);
        // The manual recipient comes first and the typed one second, and both are sent with the
        // same address type.
        Assert.Equal("Una|U Co|+1 555 0400|9", string.Join("|", new[] { "Name", "CompanyName", "CanonicalAddr", "AddressType" }.Select(k => Item(sent["recipients"], 0)[k])));
        Assert.Equal("Tom|+1 555 0999|9", string.Join("|", new[] { "Name", "CanonicalAddr", "AddressType" }.Select(k => Item(sent["recipients"], 1)[k])));
        // The scan is sent as an attachment with its bytes read.
        var scan = Item(sent["documents"], 0);
        Assert.Equal("ATTACHMENT", scan["DocType"]);
        Assert.True((int)scan["ReadBytes"] > 0);
        // The tracking text goes out under the label Tracking Key.
        Assert.Equal("Tracking Key|TRK-42", string.Join("|", Item(sent["tracking"], 0).Values));

        // Loading faxout again with GET records a message whose documents still hold one entry, so
        // documents do not pile up across sends.
        var resent = Browser.Outbox(System.Text.RegularExpressions.Regex.Match(b.Get("faxout.aspx").Text, "Message ID: (\\d+)").Groups[1].Value);
        Assert.Single((ArrayList)resent["documents"]);

        // Start again clears the recipients but keeps the sender name.
        b.Post("btnStartAgain");
        Assert.DoesNotContain("id=\"btnRecipients\"", b.Html);
        Assert.Equal("Ann Lee", b.Value("txtSenderName"));
        Assert.Contains("Please enter", b.Post("btnContinue").Text);
    }

    [Fact]
    public void SendWithoutScanFailsAndRecordsNothing()
    {
        var b = new Browser().Get("fMainPage.aspx");

        // With no scan there is no message ID and the page reports the problem.
        Assert.Equal("", b.ContinueScanAndSend(false, "txtSubject", "Never scanned", "txtRecipientFax", "+1 555 0600"));
        Assert.Contains("Problem sending fax to WelsaRix!", b.Text);
        // A new browser, with its own session, loading faxout also gets the error.
        Assert.Contains("Problem sending fax to WelsaRix!", new Browser().Get("faxout.aspx").Text);
        // No outbox file holds the subject, so the failed send recorded nothing.
        Assert.DoesNotContain(Directory.GetFiles(Path.Combine(Browser.Root, "run/outbox")), f => File.ReadAllText(f).Contains("Never scanned"));
    }

    [Fact]
    public void CoverPageOfTheDomainIsSentAsMergeDocument()
    {
        // Only the cover pages of the user's domain are listed.
        var b = new Browser().Get("fMainPage.aspx").Post("btnCoverPage");
        Assert.Contains("Standard Urgent", b.Text);
        Assert.DoesNotContain("Other Domain", b.Text);

        // Choosing value 2 puts the cover page first as a NORMAL document whose DocumentID is the
        // list value and FileName its name, ahead of the scanned attachment.
        b.Post("btnSelect", "lstCoverPages", "2");
        var sent = Browser.Outbox(b.ContinueScanAndSend(true, "txtRecipientFax", "+1 555 0500"));
        Assert.Equal("NORMAL|2|Urgent", string.Join("|", new[] { "DocType", "DocumentID", "FileName" }.Select(k => Item(sent["documents"], 0)[k])));
        Assert.Equal("ATTACHMENT", Item(sent["documents"], 1)["DocType"]);
        // Choosing a cover page leaves the cp flag false, and e-mail preview stays off.
        Assert.Equal("false", sent["cp"]);
        Assert.Equal("false", sent["emailPreview"]);
    }

    [Fact]
    public void ManualEntryRefusesAnEmptyFaxNumber()
    {
        // A fax number of one space counts as empty.
        var b = new Browser().Get("fMainPage.aspx").Post("btnManualEntry").Post("btnAdd", "txtName", "Una", "txtFax", " ");

        Assert.Contains("Please enter a fax number.", b.Text);
        // After Back there is still no recipients button, so nothing was added.
        Assert.DoesNotContain("id=\"btnRecipients\"", b.Post("btnBack").Html);
    }
}
