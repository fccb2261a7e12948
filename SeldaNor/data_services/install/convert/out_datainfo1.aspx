<%@ Page Language="C#" Inherits="data_services.install.convert.out_datainfo1" %>
<html>
<head><title>数据转换 - 新闻分类与地区</title></head>
<body>
<form id="client_next" runat="server">
<asp:Repeater ID="RP_NewsClass" runat="server">
<ItemTemplate>
<p><%# Eval("News_Class_Name") %> <input type="hidden" name="old_News_Class_ID" value="<%# Eval("News_Class_ID") %>" />
<select name="News_Class_ID" class="news_class"></select></p>
</ItemTemplate>
</asp:Repeater>
<p>地区 <select name="Province" id="Province" onchange="load('City', this.value, -1)"></select>
<select name="City" id="City" onchange="load('Area', this.value, -1)"></select>
<select name="Area" id="Area"></select></p>
<asp:Button ID="next" runat="server" Text="下一步" OnClick="next_Click" />
</form>
<script type="text/javascript">
function get(url, done) {
    var x = new XMLHttpRequest();
    x.open("GET", url);
    x.onload = function () { done(x.responseText); };
    x.send();
}
function load(list, parent, def) {
    get("../../admin/data_services/" + list + ".ashx?PARENTID=" + encodeURIComponent(parent) + "&def=" + def, function (options) {
        document.getElementById(list).innerHTML = options;
        if (list == "City") load("Area", document.getElementById("City").value, <%= Area %>);
    });
}
get("Auto_News_Class.ashx", function (options) {
    var selects = document.querySelectorAll("select.news_class");
    for (var i = 0; i < selects.length; i++) selects[i].innerHTML = options;
});
get("../../admin/data_services/Province.ashx?def=<%= Province %>", function (options) {
    document.getElementById("Province").innerHTML = options;
    load("City", document.getElementById("Province").value, <%= City %>);
});
</script>
</body>
</html>
