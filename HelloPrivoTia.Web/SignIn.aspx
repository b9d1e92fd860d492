<%@ Page Language="C#" %>
<%@ Import Namespace="PrivoTia" %>
<%@ Import Namespace="PrivoTia.Security" %>
<%@ Import Namespace="Mars.PrivoTia.Aspnet.Security" %>
<script runat="server">
    private string _Message = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.HttpMethod != "POST")
        {
            return;
        }
        AuthenticateToken token = Runtime.SecurityCenter.Authenticate(new UsernamePasswordCredential(Request.Form["user"], Request.Form["password"]));
        if (token == null)
        {
            _Message = "Sign-in failed: wrong user name or password.";
            return;
        }
        AspnetFormsAuthenticationAdapter.SetAuthenticationCookie(token.Identity.Name, token.Token);
        Response.Redirect("Default.aspx");
    }
</script>
<html>
<body>
  <p id="message"><%= _Message %></p>
  <form method="post" action="SignIn.aspx">
    User <input name="user" /> Password <input name="password" type="password" />
    <input type="submit" value="Sign in" />
  </form>
</body>
</html>
