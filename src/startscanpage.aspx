<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="startscanpage.aspx.cs" Inherits="startscanpage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Scan</title></head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="lblStatus1" runat="server" Text="Fax" />
            <asp:Label ID="lblStatus2" runat="server" Text="Scan" />
            <asp:Label ID="lblStatus3" runat="server" />
        </div>
        <p>Place the document on the device and scan it, then press Send. Document name:
            <asp:Label ID="lblDocName" runat="server" /></p>
        <div>
            <button id="btnSend" runat="server" onserverclick="btnSend_Click">Send</button>
        </div>
    </form>
</body>
</html>
