<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="manualentry.aspx.cs" Inherits="manualentry" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Manual Entry</title></head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="lblStatus1" runat="server" Text="Fax" />
            <asp:Label ID="lblStatus2" runat="server" Text="Manual Entry" />
            <asp:Label ID="lblStatus3" runat="server" />
        </div>
        <div>
            <button id="btnBack" runat="server" onserverclick="btnBack_Click">Back</button>
            <button id="btnAdd" runat="server" onserverclick="btnAdd_Click">Add</button>
        </div>
        <table>
            <tr><td>Name</td><td><input type="text" id="txtName" runat="server" /></td></tr>
            <tr><td>Company</td><td><input type="text" id="txtCompany" runat="server" /></td></tr>
            <tr><td>Fax</td><td><input type="text" id="txtFax" runat="server" /></td></tr>
        </table>
        <asp:Label ID="lblError" runat="server" ForeColor="Red" />
    </form>
</body>
</html>
