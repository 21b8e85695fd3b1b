<%@ Page Language="C#" CodeFile="new.aspx.cs" Inherits="web_new" %>
<html><head><title>new</title></head><body>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<h1><%# Eval("title") %></h1><p><%# Eval("dtt") %></p><div><%# Eval("content") %></div>
</ItemTemplate></asp:Repeater>
</body></html>
