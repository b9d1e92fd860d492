<%@ Page Language="C#" %>
<%@ Import Namespace="PrivoTia" %>
<%@ Import Namespace="Mars.PrivoTia.Aspnet.Security" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        Runtime.SecurityCenter.Logoff();
        AspnetFormsAuthenticationAdapter.LogOff();
    }
</script>
<html>
<body>
  <p id="message">Signed off.</p>
  <p><a href="Default.aspx">Home</a></p>
</body>
</html>
