<%@ Page Language="C#" Inherits="data_services.install.convert.out_datainfo2" %>
<html>
<head><title>数据转换 - 确认</title></head>
<body>
<p>原数据库: <%= orderip %> <%= orderusername %> <%= ordername %></p>
<p>新数据库: <%= newip %> <%= newusername %> <%= newname %></p>
<p>地区: <%= Province_ID %> <%= City_ID %> <%= Area_ID %></p>
<p>新闻分类: <%= strold_News_Class_ID %> 转为 <%= strNews_Class_ID %></p>
<form id="client_next" runat="server"><p><a href="out_datainfo1.aspx">上一步</a>
<asp:Button ID="next" runat="server" Text="开始转换" OnClick="next_Click" /></p></form>
</body>
</html>
