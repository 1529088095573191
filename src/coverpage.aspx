<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="coverpage.aspx.cs" Inherits="coverpage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Cover Page</title></head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="lblStatus1" runat="server" Text="Fax" />
            <asp:Label ID="lblStatus2" runat="server" Text="Cover Page" />
            <asp:Label ID="lblStatus3" runat="server" />
        </div>
        <div>
            <button id="btnBack" runat="server" onserverclick="btnBack_Click">Back</button>
            <button id="btnSelect" runat="server" onserverclick="btnSelect_Click">Select</button>
        </div>
        <asp:RadioButtonList ID="lstCoverPages" runat="server" />
    </form>
</body>
</html>
