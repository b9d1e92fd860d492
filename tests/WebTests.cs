/*
 * End-to-end and unit checks of the ASP.NET authentication parts. Two tests drive a WebSite
 * through sign-in, greeting and log off, once under each HTTP module type; the others call the
 * Windows-integrated and forms adapters directly on hand-built HttpContexts. Forms tickets are
 * encrypted and decrypted inside an ASP.NET application domain made by Hosted, where forms
 * authentication reads its configuration.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.Security;
using Mars.PrivoTia.Aspnet.Security;
using PrivoTia.Security;
using Xunit;

namespace PrivoTia.Tests
{
    public class WebTests
    {
        [Fact]
        public void SignInGreetingLogOffAndWrongPasswordOnTheSite()
        {
            using (WebSite site = new WebSite())
            {
                // A wrong password renders the failure message and sets no AUTH cookie.
                WebSite.Response wrong = site.Send("SignIn.aspx", "user=alice&password=wrong");
                Assert.Contains("Sign-in failed: wrong user name or password.", wrong.Body);
                Assert.DoesNotContain("AUTH=", wrong.SetCookie);

                WebSite.Response signIn = site.Send("SignIn.aspx", "user=alice&password=alice-pass1");
                // A correct password answers with a redirect and an AUTH cookie, which the site's
                // cookie container sends on the next request.
                Assert.Equal(302, signIn.Status);
                Assert.Contains("AUTH=", signIn.SetCookie);
                string home = site.Send("Default.aspx").Body;
                Assert.Contains("Hi, <b>alice</b>: Hi, this is a message from HelloComponent. ;; Invoke completed at ", home);
                Assert.Contains("User: alice</p>", home);

                // After log off the same page greets an empty name.
                Assert.Contains("Signed off.", site.Send("LogOff.aspx").Body);
                home = site.Send("Default.aspx").Body;
                Assert.Contains("Hi, <b></b>:", home);
                Assert.Contains("User: </p>", home);
            }
        }

        [Fact]
        public void MarsModuleRunsTheSameSite()
        {
            // The same site, with only the module type in Web.config swapped for the Mars one.
            using (WebSite site = new WebSite("Mars.PrivoTia.Aspnet.AspnetRuntime, Mars.PrivoTia.Aspnet"))
            {
                Assert.Equal(302, site.Send("SignIn.aspx", "user=bob&password=bob-pass2").Status);
                string home = site.Send("Default.aspx").Body;
                Assert.Contains("Hi, <b>bob</b>:", home);
                Assert.Contains("User: bob</p>", home);
            }
        }

        [Fact]
        public void WindowsIntegratedAdapterReadsLogonUser()
        {
            // An empty LOGON_USER gives no credential, shown as "none"; a non-empty one gives a
            // Windows credential with that name.
            Assert.Equal("none|" + Environment.UserName, Sandbox.Run("", () => CredentialOf("") + "|" + CredentialOf(Environment.UserName)));
        }

        private static string CredentialOf(string logonUser)
        {
            HttpContext.Current = new HttpContext(new LogonUserRequest(logonUser));
            WindowsCredential credential = (WindowsCredential)new AspnetWindowsIntegratedAuthenticationAdapter().GetCredential();
            return credential == null ? "none" : credential.Name;
        }

        [Fact]
        public void FormsCookieRules()
        {
            // Expected pairs in call order: fresh gives its token and no rewrite; tampered,
            // expired, empty and non-ticket values give no credential; old gives its token and a
            // renewed cookie.
            Assert.Equal("token||none||none||token|renewed|none||none|", Sandbox.Run("", () => Hosted.Create().Run(() =>
            {
                DateTime now = DateTime.Now;
                string fresh = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(0, "alice", now, now.AddMinutes(30), true, "token"));
                // Replacing the last eight characters breaks the encrypted ticket, so it must not
                // decrypt.
                string tampered = fresh.Substring(0, fresh.Length - 8) + "00000000";
                string expired = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(0, "alice", now.AddMinutes(-60), now.AddMinutes(-30), true, "token"));
                // Issued 20 minutes ago with 10 minutes left, this ticket is expected to be
                // renewed.
                string old = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(0, "alice", now.AddMinutes(-20), now.AddMinutes(10), true, "token"));
                return string.Join("|", ReadCookie(fresh), ReadCookie(tampered), ReadCookie(expired), ReadCookie(old), ReadCookie(""), ReadCookie("not-a-ticket"));
            })));
        }

        /// <summary>
        /// The token of the credential the forms adapter finds in an AUTH cookie, and whether it
        /// wrote back a renewed ticket.
        /// </summary>
        private static string ReadCookie(string value)
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            context.Request.Cookies.Add(new HttpCookie("AUTH", value));
            HttpContext.Current = context;
            TokenCredential credential = (TokenCredential)new AspnetFormsAuthenticationAdapter().GetCredential();
            // Renewed means an AUTH cookie was written whose ticket expires more than 25 minutes
            // from now. The old ticket has 10 minutes left, so only an extended one passes; the
            // fresh ticket's 30 minutes would also pass, so its expected "" shows no cookie was
            // written for it.
            bool renewed = Array.IndexOf(context.Response.Cookies.AllKeys, "AUTH") >= 0
                && FormsAuthentication.Decrypt(context.Response.Cookies["AUTH"].Value).Expiration > DateTime.Now.AddMinutes(25);
            return (credential == null ? "none" : credential.Token) + "|" + (renewed ? "renewed" : "");
        }

        /// <summary>
        /// Runs a body in an ASP.NET application domain, where forms authentication reads its
        /// configuration.
        /// </summary>
        public class Hosted : MarshalByRefObject
        {
            public static Hosted Create()
            {
                string application = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                // The temp application folder gets a bin symlink to the test output, so the new
                // domain can load the test assemblies, Hosted included.
                Sandbox.Shell(string.Format("mkdir '{0}' && ln -s '{1}' '{0}/bin'", application, AppDomain.CurrentDomain.BaseDirectory));
                // The returned object is a proxy to the instance in the new domain, which is why
                // Hosted derives from MarshalByRefObject.
                return (Hosted)ApplicationHost.CreateApplicationHost(typeof(Hosted), "/", application);
            }

            public string Run(Func<string> body)
            {
                // The body executes in the hosted domain, where the forms configuration is
                // available.
                return body();
            }
        }

        private class LogonUserRequest : SimpleWorkerRequest
        {
            private readonly string _LogonUser;

            public LogonUserRequest(string logonUser)
                : base("/", AppDomain.CurrentDomain.BaseDirectory, "Default.aspx", "", TextWriter.Null)
            {
                _LogonUser = logonUser;
            }

            public override string GetServerVariable(string name)
            {
                // Only LOGON_USER is overridden; other variables come from SimpleWorkerRequest.
                return name == "LOGON_USER" ? _LogonUser : base.GetServerVariable(name);
            }
        }
    }
}
