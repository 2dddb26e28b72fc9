<%@ Page Language="C#" %>
<%@ Register TagPrefix="lib" Namespace="Library" Assembly="Library" %>
<!DOCTYPE html>
<html>
<head runat="server"></head>
<body>
    <form runat="server">
        <asp:ScriptManager runat="server" />
        <asp:Panel ID="Panel1" runat="server">
            <lib:Label For="Name" Text="Name" runat="server" />
            <asp:TextBox ID="Name" runat="server" />
            <asp:RequiredFieldValidator ControlToValidate="Name" ErrorMessage="Name is required"
                ValidationGroup="Order" Display="None" runat="server" />
            <br />
            <lib:Label For="Day,Month" Text="Date" runat="server" />
            <asp:TextBox ID="Day" runat="server" />
            <asp:TextBox ID="Month" runat="server" />
            <asp:RequiredFieldValidator ControlToValidate="Day" ErrorMessage="Day is required"
                ValidationGroup="Order" Display="None" runat="server" />
            <asp:RangeValidator ControlToValidate="Month" ErrorMessage="Month is 1 to 12" Type="Integer"
                MinimumValue="1" MaximumValue="12" ValidationGroup="Order" Display="None" runat="server" />
            <br />
            <asp:Button ID="Send" Text="Send" ValidationGroup="Order" runat="server" />
        </asp:Panel>
        <lib:ClientValidationBehavior TargetControlID="Panel1" ValidationGroup="Order" InvalidColor="#C00000"
            runat="server" />
    </form>
</body>
</html>
