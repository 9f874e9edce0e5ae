<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>FSManager.Controls example, a page in a subfolder</title>
</head>
<body>
    <form id="form1" runat="server">
        <fs:NavBar ID="NavBar1" runat="server" ModuleName="Main" />
    </form>
</body>
</html>
