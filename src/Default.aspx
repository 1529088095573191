<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Fax</title></head>
<body>
    <form id="form1" runat="server">
        <h1>Fax</h1>
        <p><a href="fMainPage.aspx">Send a fax</a></p>
    </form>
</body>
</html>
