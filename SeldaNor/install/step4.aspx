<%@ Page Language="C#" Inherits="SeldaNor.install.step4" %>
<html>
<head><title>安装 - 网站与数据库</title></head>
<body>
<form id="client_next" runat="server">
<p>网站名称 <input type="text" id="txt_InternetName" runat="server" /></p>
<p>网站域名 <input type="text" id="txt_Url" runat="server" /></p>
<p>管理员 <input type="text" id="txt_admin" runat="server" /></p>
<p>管理员密码 <input type="password" name="pwd" /></p>
<p>数据库版本 <select id="sqltype" runat="server"><option value="SQL2008">SQL2008</option><option value="SQL2005">SQL2005</option></select></p>
<p>安装方式 <select id="ifdate" runat="server"><option value="1">首次安装</option><option value="2">清除后安装</option></select></p>
<p>数据库服务器 <input type="text" id="txt_server" runat="server" /></p>
<p>数据库名 <input type="text" id="txt_sql" runat="server" /></p>
<p>数据库用户 <input type="text" id="txt_name" runat="server" /></p>
<p>数据库密码 <input type="password" id="txt_password" runat="server" /></p>
<asp:Button ID="Btn_ok" runat="server" Text="下一步" OnClick="Btn_ok_Click" />
</form>
</body>
</html>
