<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>FSManager.Controls example</title>
    <fs:Stylesheet runat="server" CssFile="site.css" />
    <fs:JScript runat="server" Src="example.js" />
</head>
<body>
    <form id="form1" runat="server">
        <fs:Container runat="server">
            <fs:NavBar ID="NavBar1" runat="server" ModuleName="Main" />
            <fs:CurrLocation runat="server" InnerText="Home" />
            <fs:PagePart runat="server" HeaderText="A titled panel">
                <asp:Label runat="server" Text="A child control in the panel's body." />
            </fs:PagePart>
            <fs:Spliter runat="server" />
            <fs:FSOprSupport_1 runat="server" />
            <fs:FSOprSupport_1_ForKeyboardEvents runat="server" />
            <fs:FSOprSupport_2 runat="server" />
            <fs:FSOprSupport_2_ForKeyboardEvents runat="server" />
        </fs:Container>
    </form>
</body>
</html>
