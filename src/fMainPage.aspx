<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fMainPage.aspx.cs" Inherits="fMainPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Fax</title></head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="lblStatus1" runat="server" Text="Fax" />
            <asp:Label ID="lblStatus2" runat="server" Text="Enter sender and recipients" />
            <asp:Label ID="lblStatus3" runat="server" />
        </div>
        <div>
            <button id="btnWelsaRixAB" runat="server" onserverclick="btnFAB_click">WelsaRix Address Book</button>
            <button id="btnExchangeAB" runat="server" onserverclick="btnEAB_click">Exchange Address Book</button>
            <button id="btnFaxOptions" runat="server" onserverclick="btnFaxOptions_Click">Fax Options</button>
            <button id="btnCoverPage" runat="server" onserverclick="btnCoverPage_Click">Cover Page</button>
            <button id="btnManualEntry" runat="server" onserverclick="btnManualEntry_Click">Manual Entry</button>
            <button id="btnRecipients" runat="server" visible="false" onserverclick="btnRecipients_Click">Recipients</button>
            <button id="btnContinue" runat="server" onserverclick="btnContinue_Click">Continue</button>
        </div>
        <table>
            <tr><td><asp:Label ID="Label1" runat="server" Text="Sender Name" /></td><td><input type="text" id="txtSenderName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label2" runat="server" Text="Sender Company" /></td><td><input type="text" id="txtSenderComp" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label3" runat="server" Text="Recipient Name" /></td><td><input type="text" id="txtRecipientName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label4" runat="server" Text="Recipient Fax" /></td><td><input type="text" id="txtRecipientFax" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label5" runat="server" Text="Subject" /></td><td><input type="text" id="txtSubject" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label6" runat="server" Text="Note" /></td><td><input type="text" id="txtNote" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label7" runat="server" Text="Priority" /></td><td>
                <select id="selPriority" runat="server">
                    <option value="0">Low</option>
                    <option value="50" selected="selected">Normal</option>
                    <option value="100">High</option>
                </select>
                <input type="checkbox" id="cboHold" runat="server" /> Hold</td></tr>
        </table>
        <asp:Label ID="lblError" runat="server" ForeColor="Red" />
        <asp:HiddenField ID="txtClientIP" runat="server" />
    </form>
</body>
</html>
