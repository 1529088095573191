/*
 * Tests both address books through the running site: the database book's paging and filtering,
 * ticked rows saved as recipients with their own fields, and the mailbox book loaded through the
 * page and directly, with basic and form logins.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EvviFen;
using Xunit;

public class AddressBookTests
{
    /// <summary>
    /// Reads the text of the second cell of each row that begins with td cells, which here is the
    /// contact name; header rows made of th cells do not match.
    /// </summary>
    private static string[] Names(Browser b)
    {
        return Regex.Matches(b.Html, "<tr>\\s*<td>.*?</td><td>([^<]*)</td>", RegexOptions.Singleline).Cast<Match>()
            .Select(m => m.Groups[1].Value).ToArray();
    }

    [Fact]
    public void WelsaRixBookListsOnlyTheContactsTheUserMaySee()
    {
        // Five names on page one and three on page two give a page size of five; contacts the user
        // may not see are absent from both pages.
        var b = new Browser().Get("fMainPage.aspx").Post("btnWelsaRixAB");
        Assert.Equal(new[] { "Alice Adams", "Bob Brown", "Carol Clark", "Frank Foster", "Grace Green" }, Names(b));
        Assert.Contains("Current Page: 1/2", b.Text);

        // A GridView page change is posted with the grid as target and Page$N as the event
        // argument.
        b.Post("grdAddressBook", "__EVENTARGUMENT", "Page$2");
        Assert.Equal(new[] { "Henry Hill", "Ivy Irwin", "Jack Jones" }, Names(b));
        Assert.Contains("Current Page: 2/2", b.Text);

        b.Post("btnBack");
        // Back returns without any recipient, so Continue still asks for one.
        Assert.Contains("Please enter", b.Post("btnContinue").Text);
    }

    [Fact]
    public void TickedRowsAreSavedWithTheirFieldsAndRawFlag()
    {
        var b = new Browser().Get("fMainPage.aspx").Post("btnWelsaRixAB");
        // Three rows are ticked, giving three recipients, though the recipients page text checked
        // next covers only the first two.
        b.Post("btnSave", b.TickBoxOfRow("Alice Adams"), "on", b.TickBoxOfRow("Bob Brown"), "on", b.TickBoxOfRow("Carol Clark"), "on");
        Assert.Contains("Recipients (3)", b.Text);

        Assert.Contains("Alice Adams Acme +1 555 0101 Bob Brown Brown Ltd 5550102", b.Post("btnRecipients").Text);

        // The ticked rows are recorded with different address types, so the type goes with each
        // contact rather than being one fixed value.
        var sent = Browser.Outbox(b.Post("btnBack").ContinueScanAndSend(true));
        var byName = ((ArrayList)sent["recipients"]).Cast<Dictionary<string, object>>().ToDictionary(r => (string)r["Name"]);
        Assert.Equal("2", byName["Alice Adams"]["AddressType"]);
        Assert.Equal("9", byName["Bob Brown"]["AddressType"]);
        Assert.Equal("Clark & Co", byName["Carol Clark"]["CompanyName"]);
    }

    [Fact]
    public void ExchangeBookListsMailboxContactsWithFaxAndSavesOne()
    {
        var b = new Browser().Get("fMainPage.aspx").Post("btnExchangeAB");
        Assert.Equal(new[] { "Paula Parker", "Quentin Quinn" }, Names(b));

        b.Post("btnSave", b.TickBoxOfRow("Quentin Quinn"), "on");
        Assert.Contains("Recipients (1)", b.Text);
        Assert.Contains("Quentin Quinn Quinn Legal +1 555 0202", b.Post("btnRecipients").Text);
    }

    [Fact]
    public void ExchangeCredentialsOnTheRequestGiveTheSameContacts()
    {
        // Calls the loader directly with basic credentials (false means no form login) and expects
        // the same two contacts the page lists, with name, company and fax.
        List<FXRecipient> contacts = new Exchange().LoadExContacts("jdoe", "Secret1", false, "http://127.0.0.1:8092/exchange/", "EVVIFEN");

        Assert.Equal(new[] { "Paula Parker|Parker Print|+1 555 0201", "Quentin Quinn|Quinn Legal|+1 555 0202" },
            contacts.Select(c => c.RecipientName + "|" + c.RecipientCompany + "|" + c.RecipientFax));
    }

    [Fact]
    public void ExchangeFormsLoginSendsAPasswordWithFormCharacters()
    {
        // The password holds & and +, which have meaning in a form body; getting the single
        // contact back shows the login received it whole.
        List<FXRecipient> contacts = new Exchange().LoadExContacts("asmith", "Other&2+", true, "http://127.0.0.1:8092/exchange/", "EVVIFEN");

        Assert.Equal("Sam Stone", Assert.Single(contacts).RecipientName);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ExchangeWrongPasswordLoadsNoContacts(bool formsLogin)
    {
        // A wrong password throws for both kinds of login instead of yielding an empty list.
        Assert.ThrowsAny<System.Exception>(() => new Exchange().LoadExContacts("jdoe", "wrong", formsLogin, "http://127.0.0.1:8092/exchange/", "EVVIFEN"));
    }
}
