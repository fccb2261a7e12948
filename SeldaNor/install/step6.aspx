<%@ Page Language="C#" Inherits="SeldaNor.install.step6" %>
<html>
<head><title>安装完成</title></head>
<body>
<p>安装完成 <a href="/">进入网站</a> <a href="/Manage/login">管理登录</a></p>
</body>
</html>
