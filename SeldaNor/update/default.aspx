<%@ Page Language="C#" Inherits="SeldaNor.update.index2" %>
<html>
<head><title>升级 - 检查数据库连接</title></head>
<body>
<form method="post" action="check.ashx">
<input type="hidden" name="type" value="check" />
<p>数据库服务器 <input type="text" name="ip" /></p>
<p>数据库用户 <input type="text" name="username" /></p>
<p>数据库密码 <input type="password" name="password" /></p>
<p>数据库名 <input type="text" name="name" /></p>
<input type="submit" value="检查连接" />
</form>
<p><a href="index3.aspx">升级数据</a></p>
</body>
</html>
