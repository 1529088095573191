/*
 * Checks the main page and the fax options page through the running site: a fresh main page, the
 * recipient check on Continue, options kept across navigation, and e-mail validation when the
 * options are saved.
 */
using Xunit;

public class MainPageTests
{
    private static Browser OpenMainPage()
    {
        // The main page is reached through the default page's link, which also confirms the link
        // is there.
        var b = new Browser().Get("Default.aspx");
        Assert.Contains("href=\"fMainPage.aspx\"", b.Html);
        return b.Get("fMainPage.aspx");
    }

    [Fact]
    public void MainPageStartsEmptyWithExchangeButton()
    {
        var b = OpenMainPage();

        Assert.Equal("", b.Value("txtSenderName"));
        Assert.Contains("id=\"btnExchangeAB\"", b.Html);
        // The recipients button appears only once recipients exist; other tests show it after
        // adding one.
        Assert.DoesNotContain("id=\"btnRecipients\"", b.Html);
    }

    [Fact]
    public void ContinueWithoutRecipientsAsksForOne()
    {
        var b = OpenMainPage().Post("btnContinue", "txtSenderName", "Ann Lee");

        Assert.Contains("Please enter one or more recipients to continue.", b.Text);
        Assert.Equal("Ann Lee", b.Value("txtSenderName"));
        // No scan document name is shown, so Continue did not move on to the scan page.
        Assert.DoesNotContain("lblDocName", b.Html);
    }

    [Fact]
    public void FaxOptionsAreSavedAndBackKeepsTheMainPageFields()
    {
        var b = OpenMainPage().Post("btnFaxOptions", "txtSenderName", "Ann Lee", "txtSubject", "Quote", "cboHold", "on");
        // Posting btnSelCP from the options page saves the options and returns to the main page
        // with its typed fields and tick boxes as they were.
        b.Post("btnSelCP", "txtBilling", "B-17", "txtSchedule", "2026-12-24 08:00", "txtTracking", "T-5",
            "txtNotifyEmail", "ann@example.com", "cboNOS", "on");
        Assert.Equal("Ann Lee", b.Value("txtSenderName"));
        Assert.Equal("Quote", b.Value("txtSubject"));
        Assert.Contains("id=\"cboHold\" type=\"checkbox\" checked", b.Html);

        // Reopening the options shows the saved values: notify on success ticked, notify on
        // failure not.
        b.Post("btnFaxOptions");
        Assert.Equal("B-17", b.Value("txtBilling"));
        Assert.Equal("2026-12-24 08:00", b.Value("txtSchedule"));
        Assert.Equal("T-5", b.Value("txtTracking"));
        Assert.Equal("ann@example.com", b.Value("txtNotifyEmail"));
        Assert.Contains("id=\"cboNOS\" type=\"checkbox\" checked", b.Html);
        Assert.DoesNotContain("id=\"cboNOF\" type=\"checkbox\" checked", b.Html);

        // Back leaves the options without saving, so the changed billing code is dropped.
        b.Post("btnBack", "txtBilling", "dropped").Post("btnFaxOptions");
        Assert.Equal("B-17", b.Value("txtBilling"));
    }

    [Fact]
    public void InvalidEmailIsRefusedAndBlankEmailSaves()
    {
        // An invalid address blocks saving every field, billing code included, as the empty
        // billing code after reopening shows.
        var b = OpenMainPage().Post("btnFaxOptions").Post("btnSelCP", "txtNotifyEmail", "abc", "txtBilling", "B-1");
        Assert.Contains("Invalid email address format. Please enter a valid email address", b.Text);

        b.Post("btnBack").Post("btnFaxOptions");
        Assert.Equal("", b.Value("txtBilling"));

        // An address of a single space saves, so blank input skips the format check.
        b.Post("btnSelCP", "txtNotifyEmail", " ", "txtBilling", "B-2").Post("btnFaxOptions");
        Assert.Equal("B-2", b.Value("txtBilling"));
    }
}
