<%@ Page Language="C#" CodeFile="index.aspx.cs" Inherits="page_index" %>
<html><head><title>index</title></head><body>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<p><a href='new.aspx?id=<%# Eval("id") %>'><%# FormatString_Size_40(Eval("title").ToString()) %></a> <%# Eval("dtt") %></p>
</ItemTemplate></asp:Repeater>
</body></html>
