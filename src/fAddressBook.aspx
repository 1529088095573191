<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="fAddressBook.aspx.cs" Inherits="fAddressBook" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Address Book</title></head>
<body>
    <form id="form1" runat="server">
        <div>
            <asp:Label ID="lblStatus1" runat="server" Text="Fax" />
            <asp:Label ID="lblStatus2" runat="server" Text="Address Book" />
            <asp:Label ID="lblStatus3" runat="server" Text="Tick the recipients and save" />
        </div>
        <div>
            <button id="btnBack" runat="server" onserverclick="btnBack_Click">Back</button>
            <button id="btnSave" runat="server" onserverclick="btnSave_Click">Save</button>
        </div>
        <%-- No view state: the rows are rebuilt by Page_Load's binding, so the ticks posted for them
             are loaded after it and reach btnSave_Click. --%>
        <asp:GridView ID="grdAddressBook" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5"
            EnableViewState="false" OnPageIndexChanging="GridView1_PageIndexChanging" OnPageIndexChanged="GridView1_PageIndexChanged">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSel" runat="server" />
                        <asp:CheckBox ID="chkRaw" runat="server" Visible="false" Checked='<%# Eval("IsRaw") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="RecipientName" HeaderText="Name" />
                <asp:BoundField DataField="RecipientFax" HeaderText="Fax" />
                <asp:BoundField DataField="RecipientCompany" HeaderText="Company" />
            </Columns>
        </asp:GridView>
        <asp:Label ID="lblPage" runat="server" />
        <asp:HiddenField ID="txtClientIP" runat="server" />
    </form>
</body>
</html>
