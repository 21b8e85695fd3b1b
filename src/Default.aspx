<%@ Page Language="C#" Src="_Default.cs" Inherits="_Default" %>
<html><body><form id="form1" runat="server"></form></body></html>
