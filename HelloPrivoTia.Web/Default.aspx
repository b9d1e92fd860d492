<%@ Page Language="C#" %>
<%@ Import Namespace="HelloPrivoTia.Interface" %>
<%@ Import Namespace="PrivoTia" %>
<html>
<body>
  <p id="greeting"><%= Runtime.GetService<IHelloService>().SayHello() %></p>
  <p id="user">User: <%= HttpUtility.HtmlEncode(Context.User.Identity.Name) %></p>
  <p><a href="SignIn.aspx">Sign in</a> | <a href="LogOff.aspx">Log off</a></p>
</body>
</html>
