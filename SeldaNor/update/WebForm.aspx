<%@ Page Language="C#" Inherits="SeldaNor.update.index" %>
<html>
<head><title>升级</title></head>
<body>
<p><a href="default.aspx">检查数据库连接</a> <a href="index3.aspx">升级数据</a></p>
</body>
</html>
