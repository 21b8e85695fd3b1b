<%@ Page Language="C#" CodeFile="zhangyi.aspx.cs" Inherits="zhangyi" %>
<html><head><title>zhangyi</title></head><body></body></html>
