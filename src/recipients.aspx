<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="recipients.aspx.cs" Inherits="recipients" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Recipients</title></head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="lblStatus1" runat="server" Text="Fax" />
            <asp:Label ID="lblStatus2" runat="server" Text="Recipients" />
            <asp:Label ID="lblStatus3" runat="server" />
        </div>
        <div>
            <button id="btnBack" runat="server" onserverclick="btnBack_Click">Back</button>
        </div>
        <asp:GridView ID="grdRecipients" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="RecipientName" HeaderText="Name" />
                <asp:BoundField DataField="RecipientCompany" HeaderText="Company" />
                <asp:BoundField DataField="RecipientFax" HeaderText="Fax" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
