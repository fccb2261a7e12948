<%@ Page Language="C#" Inherits="SeldaNor.install.step3" %>
<html>
<head><title>安装 - 检查目录权限</title></head>
<body>
<form id="client_next" runat="server">
<asp:Label ID="lblContext" runat="server" />
<asp:Button ID="Btn_ok" runat="server" Text="下一步" OnClick="Btn_ok_Click" />
</form>
</body>
</html>
