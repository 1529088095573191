<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FaxOptions.aspx.cs" Inherits="FaxOptions" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Fax Options</title></head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="lblStatus1" runat="server" Text="Fax" />
            <asp:Label ID="lblStatus2" runat="server" Text="Fax Options" />
            <asp:Label ID="lblStatus3" runat="server" />
        </div>
        <div>
            <button id="btnBack" runat="server" onserverclick="btnBack_Click">Back</button>
            <button id="btnSelCP" runat="server" onserverclick="btnSelCP_Click">Save</button>
        </div>
        <table>
            <tr><td><asp:Label ID="Label1" runat="server" Text="Schedule" /></td><td><input type="text" id="txtSchedule" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label2" runat="server" Text="Tracking" /></td><td><input type="text" id="txtTracking" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label3" runat="server" Text="Billing Code" /></td><td><input type="text" id="txtBilling" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label4" runat="server" Text="Notification Email" /></td><td><input type="text" id="txtNotifyEmail" runat="server" /></td></tr>
            <tr><td colspan="2"><input type="checkbox" id="cboNOS" runat="server" /> Notify on success
                <input type="checkbox" id="cboNOF" runat="server" /> Notify on failure</td></tr>
        </table>
        <asp:Label ID="lblInfo" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
