/*
 * Builds a Windows credential from the user that the web server reports for the request. It
 * returns null when there is no current request or no logged-on user name.
 */
using System.Web;
using System.Security.Principal;
using Mars.PrivoTia.ObjectBuilder;
using Mars.PrivoTia.Security;

namespace Mars.PrivoTia.Aspnet.Security
{
    [AssembleConfig(typeof(AspnetWindowsIntegratedAuthenticationAdapterConfig))]
    public class AspnetWindowsIntegratedAuthenticationAdapter : AuthenticationAdapter
    {
        public override Credential GetCredential()
        {
            if (HttpContext.Current == null)
            {
                return null;
            }

            HttpRequest request = HttpContext.Current.Request;

            string userName = request.ServerVariables["LOGON_USER"];

            // An empty value means the request carries no signed-in Windows user.
            if (string.IsNullOrEmpty(userName))
            {
                return null;
            }

            // LOGON_USER reads DOMAIN\user, while the constructor takes a user principal name.
            int slash = userName.IndexOf('\\');
            if (slash >= 0)
            {
                userName = userName.Substring(slash + 1) + "@" + userName.Substring(0, slash);
            }

            return new WindowsCredential(new WindowsIdentity(userName));
        }
    }
}
