<%@ Page Language="C#" %>
<%@ Import Namespace="PELNODEX.BLL" %>
<%@ Import Namespace="PELNODEX.Model" %>
<!DOCTYPE html>
<html>
<head><title>PELNODEX</title></head>
<body>
  <form id="main" runat="server">
    <p>category=<span id="category"><%= HttpUtility.HtmlEncode(Request.QueryString["category"]) %></span>
      orderby=<span id="orderby"><%= HttpUtility.HtmlEncode(Request.QueryString["orderby"]) %></span>
      key=<span id="key"><%= HttpUtility.HtmlEncode(Request.QueryString["key"]) %></span></p>
    <ul id="links">
      <% foreach (Links link in LinksBLL.Instance.GetList()) { %>
      <li><a href="<%= HttpUtility.HtmlAttributeEncode(link.Url) %>"><img src="<%= HttpUtility.HtmlAttributeEncode(link.ImgPath) %>" alt="<%= HttpUtility.HtmlAttributeEncode(link.LinkName) %>" /></a></li>
      <% } %>
    </ul>
  </form>
</body>
</html>
