<%@ Page Language="C#" Inherits="data_services.install.convert.out_datainfo" %>
<html>
<head><title>数据转换 - 数据库</title></head>
<body>
<form id="client_next" runat="server">
<p>原数据库: 服务器 <asp:TextBox ID="txtorderip" runat="server" /> 用户 <asp:TextBox ID="txtorderusername" runat="server" />
密码 <asp:TextBox ID="txtorderpassword" runat="server" TextMode="Password" /> 数据库名 <asp:TextBox ID="txtordername" runat="server" />
<asp:Button ID="btnOK" runat="server" Text="测试连接" OnClick="btnOK_Click" /></p>
<p>新数据库: 服务器 <asp:TextBox ID="txtnewip" runat="server" /> 用户 <asp:TextBox ID="txtnewusername" runat="server" />
密码 <asp:TextBox ID="txtnewpassword" runat="server" TextMode="Password" /> 数据库名 <asp:TextBox ID="txtnewname" runat="server" />
<asp:Button ID="btnOK1" runat="server" Text="测试连接" OnClick="btnOK1_Click" /></p>
<asp:Button ID="OK2" runat="server" Text="下一步" OnClick="OK2_Click" />
</form>
</body>
</html>
