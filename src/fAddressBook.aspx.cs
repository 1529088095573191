/*
 * Shows an address book in a paged grid and lets the user pick fax recipients. On the first load
 * the "type" request value chooses the source: "EX" in any case loads contacts through
 * EvviFen.Exchange, and any other value queries the contact tables for the session's UID. Either
 * way the list is kept in Session["AB"], and every later postback rebinds the grid from that list,
 * so the rows, checkboxes and paging stay consistent between requests. Saving appends the checked
 * rows to Session["recipients"] and moves to nl/default.aspx when Session["NL"] is set, otherwise
 * to fmainpage.aspx.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using EvviFen;

public partial class fAddressBook : System.Web.UI.Page
{
    private List<FXRecipient> recipients = new List<FXRecipient>();
    /// <summary>
    /// Used only for its connection string; LoadWelsaRixAB opens a separate connection of its own.
    /// </summary>
    private SqlConnection sqlConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["WelsaRix"].ToString());
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(fAddressBook)); 
    protected void Page_Load(object sender, EventArgs e)
    {
        // Page_Load runs before control events, so rebinding here means btnSave_Click and the
        // paging handlers work against the rows that were shown.
        if (this.IsPostBack)
            this.DataBindGrid();

        if (!this.IsPostBack)
        {
            // Expects a "type" value in the request on the first load; a lowercase "ex" also
            // selects the Exchange source.
            if (Request["type"].ToUpper() == "EX")
            {
                log.Debug("loading Outlook ab...");
                this.LoadExchangeAB();
                if (recipients.Count > 0)
                    this.DataBindGrid();
            }
            else
            {
                log.Debug("loading Welsarix ab...");
                LoadWelsaRixAB(Session["UID"].ToString(), string.Empty);
                    if (recipients.Count > 0) this.DataBindGrid();
            }

            // PageIndex is zero-based, so the first of five pages shows "Current Page: 1/5".
            this.lblPage.Text = string.Format("Current Page: {0}/{1}", grdAddressBook.PageIndex + 1, grdAddressBook.PageCount);
        }
    }

    private void DataBindGrid()
    {
        log.Debug("binding address book");
        // The grid is always bound from the session copy that was stored when the list was loaded,
        // not from the field.
        this.recipients = Session["AB"] as List<FXRecipient>;
        this.grdAddressBook.DataSource = this.recipients;
        this.grdAddressBook.DataBind();
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Leaves without saving, so any rows checked in the grid are discarded.
        if (Session["NL"] != null)
            Server.Transfer("nl/default.aspx");
        else
            Server.Transfer("fmainpage.aspx");
    }

    // handles recipients save
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {
            // Checked rows are appended to the recipients already in the session, so picking a
            // contact twice adds it twice. If the session holds no list, the first Add throws, the
            // catch only logs it, and no transfer happens.
            this.recipients = Session["recipients"] as List<FXRecipient>;
            int RowCount = grdAddressBook.Rows.Count;
            for (int i = 0; i < RowCount; i++)
            {
                // Cell 0 holds both checkboxes, chkSel and chkRaw. Cells 1, 2 and 3 hold name, fax
                // and company in that order.
                CheckBox myCheckBox = grdAddressBook.Rows[i].Cells[0].FindControl("chkSel") as CheckBox;
                if (myCheckBox.Checked == true)
                {
                    // Cell text is HTML-encoded, and an empty bound field comes back as "&nbsp;",
                    // which is why each field goes through RemoveNBSP and then HtmlDecode.
                    string recipientname = grdAddressBook.Rows[i].Cells[1].Text.Trim();
                    string recipientFax = grdAddressBook.Rows[i].Cells[2].Text.Trim();
                    string recipientCompany = grdAddressBook.Rows[i].Cells[3].Text.Trim();
                    CheckBox chkraw = grdAddressBook.Rows[i].Cells[0].FindControl("chkRaw") as CheckBox;
                    // The constructor's order is name, company, fax.
                    this.recipients.Add(new FXRecipient(Server.HtmlDecode(RemoveNBSP.Remove(recipientname)),
                            Server.HtmlDecode(RemoveNBSP.Remove(recipientCompany)),
                            Server.HtmlDecode(RemoveNBSP.Remove(recipientFax)),
                            "", 
                            "",
                            chkraw.Checked));
                }
            }
            Session["recipients"] = recipients;
            // Server.Transfer ends the request by throwing ThreadAbortException, which is passed on
            // without being logged as an error.
            if (Session["NL"] != null)
                Server.Transfer("nl/default.aspx");
            else
                Server.Transfer("fmainpage.aspx");
        }
        catch (System.Threading.ThreadAbortException)
        {
            throw;
        }
        catch (Exception err)
        {
            log.Error("Error saving recipient: " + err.Message);
        }
    }

    protected void GridView1_PageIndexChanged(Object sender, EventArgs e)
    {
        this.DataBindGrid();
        this.lblPage.Text = string.Format("Current Page: {0}/{1}", grdAddressBook.PageIndex + 1, grdAddressBook.PageCount);
    }

    protected void GridView1_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        // A negative index is ignored and the current page is kept.
        if (e.NewPageIndex >= 0)
            grdAddressBook.PageIndex = e.NewPageIndex;
        // Mono's GridView raises PageIndexChanged only for a grid bound through DataSourceID, so the
        // rebind is started from here.
        GridView1_PageIndexChanged(sender, e);
    }

    private void LoadExchangeAB()
    {
        // Requires Session["faxObj"], a boxed bool in Session["FBA"], and the "ExchangeAddr" and
        // "ExchangeDomain" values. The address is passed with a "/" appended.
        FXObject objFAX = Session["faxObj"] as FXObject;
        EvviFen.Exchange objex = new EvviFen.Exchange();
        recipients = objex.LoadExContacts(objFAX.Username, objFAX.Password, (bool)Session["FBA"],
            Session["ExchangeAddr"].ToString() + "/", Session["ExchangeDomain"].ToString());
        Session["AB"] = recipients;
    }


    private void LoadWelsaRixAB(string uid, string searchString)
    {
        // Returns contacts from the user's domain that are not the user's own entry and that have
        // a non-null address of type 2 or 9. A contact is included when its visibility is 2 or 3,
        // or when it is 1 and the contact belongs to this user. The search text is then matched
        // against name, address or company. Columns are read by position 0–4, so the SELECT order
        // must not change.
        string commandString = @"SELECT xDisplayName, xCompName, xDisplayAddress, xAddressTypeID, xAddressID, C.xContactID AS xContactID
                                    FROM dbo.fxtb_Contacts C
                                    LEFT JOIN fxtb_Contact_Addresses CA on C.xContactID = CA.xContactID
                                    where xIsSelfContact <> 1
                                    AND xDomainID = dbo.fxfn_DomainID_get(@uid)
                                    AND xDisplayAddress IS NOT NULL
                                    AND xAddressTypeID IN (2,9)
                                    AND (xVisibilityID IN (2,3) OR (xVisibilityID = 1 AND xUserID = @uid))
                                    AND (xDisplayName like '%' + @search + '%' OR xDisplayAddress like '%' + @search + '%' OR xCompName like '%' + @search + '%')
                                    ORDER BY xDisplayName";

        // A separate connection from the field, so the finally block can close it whatever
        // happens.
        SqlConnection conn = new SqlConnection(sqlConnection.ConnectionString);
        SqlCommand comm = new SqlCommand(commandString, conn);
        // A null uid is sent as SQL NULL instead of failing parameter creation.
        comm.Parameters.AddWithValue("@uid", (object)uid ?? DBNull.Value);
        // An empty search turns each pattern into '%%'. Because xDisplayAddress is never null
        // here, every row that passes the other filters matches.
        comm.Parameters.AddWithValue("@search", searchString ?? string.Empty);
        try
        {
            conn.Open();
            IDataReader reader = comm.ExecuteReader();

            while (reader.Read())
            {
                bool raw=false;
                // Type 9 marks a raw address; SendFaxDis maps IsRaw back to 9, or to 2 otherwise.
                if (reader.GetValue(3).ToString().Equals("9"))
                    raw = true;

                FXRecipient objR = new FXRecipient();
                objR.RecipientName = reader.GetValue(0).ToString().Trim();
                objR.RecipientCompany = reader.GetValue(1).ToString().Trim();
                objR.RecipientFax = reader.GetValue(2).ToString().Trim();
                objR.IsRaw = raw;
                objR.AddressID = reader.GetValue(4).ToString();
                // Rows are appended to the field list, which is new and empty on each request.
                recipients.Add(objR);
            }
            reader.Close();
            conn.Close();
            Session["AB"] = recipients;
        }
        catch (Exception ex)
        {
            log.Error("Retrieve address book: " + ex.Message);
            // Logs the error and rethrows, so the page load fails rather than showing an empty
            // book.
            throw ex;
        }
        finally
        { 
            // Runs on success as well; closing an already closed SqlConnection does nothing.
            conn.Close(); 
        }
    }
}
