<%@ Page Language="C#" Inherits="SeldaNor.install.step5" %>
<html>
<head><title>安装 - 初始化数据库</title></head>
<body>
<p id="result">正在安装...</p>
<script type="text/javascript">
var x = new XMLHttpRequest();
x.open("POST", "install_datainfo.ashx");
x.onload = function () {
    document.getElementById("result").innerHTML = x.responseText == "1" ? '安装成功 <a href="step6.aspx">下一步</a>' : x.responseText;
};
x.send();
</script>
</body>
</html>
