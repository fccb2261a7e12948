<%@ Page Language="C#" Inherits="SeldaNor.update.index3" %>
<html>
<head><title>升级数据</title></head>
<body>
<form id="form1" runat="server">
<input type="button" value="升级" onclick="update()" />
<p id="result"></p>
</form>
<script type="text/javascript">
function update() {
    var x = new XMLHttpRequest();
    x.open("POST", "update_datainfo.ashx");
    x.onload = function () {
        document.getElementById("result").innerHTML = x.responseText == "1" ? "升级成功" : x.responseText == "2" ? "升级有错误" : x.responseText;
    };
    x.send();
}
</script>
</body>
</html>
