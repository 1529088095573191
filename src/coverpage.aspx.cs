using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvviFen;

public partial class coverpage : System.Web.UI.Page
{
    private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(coverpage));

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
            LoadCoverPages(Session["UID"].ToString());
    }

    /// <summary>
    /// Lists the cover pages of the user's domain, read as the address book reads contacts.
    /// </summary>
    private void LoadCoverPages(string uid)
    {
        string commandString = @"SELECT xCoverPageID, xCoverPageName
                                    FROM dbo.fxtb_CoverPages
                                    WHERE xDomainID = dbo.fxfn_DomainID_get(@uid)
                                    ORDER BY xCoverPageName";
        SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings["WelsaRix"].ToString());
        SqlCommand comm = new SqlCommand(commandString, conn);
        comm.Parameters.AddWithValue("@uid", uid);
        try
        {
            conn.Open();
            IDataReader reader = comm.ExecuteReader();
            while (reader.Read())
                lstCoverPages.Items.Add(new ListItem(reader.GetValue(1).ToString().Trim(), reader.GetValue(0).ToString()));
            reader.Close();
        }
        catch (Exception ex)
        {
            log.Error("Retrieve cover pages: " + ex.Message);
            throw;
        }
        finally
        {
            conn.Close();
        }
    }

    /// <summary>
    /// Stores the chosen cover page as a merge document, which the main page appends to the
    /// documents on Continue. Without a choice the page stays.
    /// </summary>
    protected void btnSelect_Click(object sender, EventArgs e)
    {
        if (lstCoverPages.SelectedItem != null)
        {
            AttachDoc cp = new AttachDoc();
            cp.CoverPageID = lstCoverPages.SelectedValue;
            cp.CoverPageName = lstCoverPages.SelectedItem.Text;
            Session["CP"] = cp;
            Server.Transfer("fmainpage.aspx");
        }
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        Server.Transfer("fmainpage.aspx");
    }
}
