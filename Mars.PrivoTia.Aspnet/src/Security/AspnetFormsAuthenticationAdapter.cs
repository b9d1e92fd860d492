/*
 * Reads and writes the forms sign-in cookie for the current HttpContext. GetCredential turns the
 * request's cookie into a credential and renews the ticket when sliding expiration applies. The
 * static helpers SetAuthenticationCookie and LogOff add a new encrypted ticket or an expired blank
 * cookie to the response. All of them use one cookie name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Security.Principal;
using Mars.PrivoTia.ObjectBuilder;
using Mars.PrivoTia.Security;

namespace Mars.PrivoTia.Aspnet.Security
{
    [AssembleConfig(typeof(AspnetFormsAuthenticationAdapterConfig))]
    public class AspnetFormsAuthenticationAdapter : AuthenticationAdapter
    {
        /// <summary>
        /// The same name is used to read, write and clear the cookie, so every path works on one
        /// cookie.
        /// </summary>
        private static readonly string CookieName = "AUTH";

        public override Credential GetCredential()
        {
            HttpContext context = HttpContext.Current;

            // Outside a request there is no cookie to read, so there is no credential.
            if (context == null)
            {
                return null;
            }

            HttpCookie cookie = context.Request.Cookies[CookieName];

            if (cookie == null)
            {
                return null;
            }

            FormsAuthenticationTicket ticket = null;
            try
            {
                ticket = FormsAuthentication.Decrypt(cookie.Value);
            }
            catch (ArgumentException)
            {
            }
            catch (FormatException)
            {
            }

            // A cookie that is empty, malformed, fails to decrypt or has expired is treated as no
            // sign-in, not as an error.
            if (ticket == null || ticket.Expired)
            {
                return null;
            }

            if (FormsAuthentication.SlidingExpiration)
            {
                FormsAuthenticationTicket renewed = FormsAuthentication.RenewTicketIfOld(ticket);
                // RenewTicketIfOld returns the same ticket while it is still fresh enough. Only a
                // new ticket has to reach the browser, and it goes as a replacement cookie.
                if (renewed != null && !object.ReferenceEquals(renewed, ticket))
                {
                    ticket = renewed;
                    context.Response.Cookies.Set(new HttpCookie(CookieName, FormsAuthentication.Encrypt(ticket)));
                }
            }

            return new AspnetFormsCredential(ticket);
        }

        private static FormsAuthenticationTicket CreateTicket(string userName, string token)
        {
            // Mono's Timeout reads zero until the forms configuration has been loaded.
            FormsAuthentication.Initialize();
            DateTime issued = DateTime.Now;
            // This builds a version 0, persistent ticket that lives for the configured forms
            // timeout. For example, a ticket issued at 10:00 with a 30-minute timeout expires at
            // 10:30. The token goes in UserData, which AspnetFormsCredential exposes as Token.
            return new FormsAuthenticationTicket(
               0,
               userName,
               issued,
               issued.Add(FormsAuthentication.Timeout),
               true,
               token);

        }

        public static void SetAuthenticationCookie(string userName, string token)
        {
            FormsAuthenticationTicket ticket = CreateTicket(userName, token);
            string ticketString = FormsAuthentication.Encrypt(ticket);
            HttpCookie cookie = new HttpCookie(CookieName, ticketString);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        public static void LogOff()
        {
            // This drops any cookie already queued on this response, then queues a blank one dated
            // a year back so the browser deletes its copy.
            HttpContext.Current.Response.Cookies.Remove(CookieName);
            HttpCookie expired = new HttpCookie(CookieName, string.Empty);
            expired.Expires = DateTime.Now.AddYears(-1);
            HttpContext.Current.Response.Cookies.Add(expired);
        }
    }
}
