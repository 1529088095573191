<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="faxout.aspx.cs" Inherits="faxout" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Send Fax</title></head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="lblStatus1" runat="server" Text="Fax" />
            <asp:Label ID="lblStatus2" runat="server" Text="Send" />
            <asp:Label ID="lblStatus3" runat="server" />
        </div>
        <p><asp:Label ID="lblInfo" runat="server" /></p>
        <div>
            <button id="btnStartAgain" runat="server" onserverclick="btnStartAgain_click">Start again</button>
        </div>
    </form>
</body>
</html>
