<%@ Page Language="C#" Inherits="data_services.install.convert.out_datainfo3" %>
<html>
<head><title>数据转换完成</title></head>
<body>
<p>数据转换完成</p>
</body>
</html>
