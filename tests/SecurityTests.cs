/*
 * Runs the security runtime in a sandbox against XML configurations built by the helpers below,
 * and checks who ends up as the current identity. Each test passes a configuration string and a
 * body to Sandbox.Run and compares the string the body returns, so every observation is joined
 * into one string with "|" separators. The tests cover Windows group membership, token issue and
 * lookup, log off, per-request contexts, provider choice by credential type and tag, and the
 * errors raised for bad configuration or unsupported credentials.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Web;
using Mars.PrivoTia.Security;
using PrivoTia.Security;
using Xunit;

namespace PrivoTia.Tests
{
    public class SecurityTests
    {
        /// <summary>
        /// Builds a whole security section from the provider and adapter fragments; unless
        /// replaced, tokenProviders holds only the cache provider, and passing "" leaves out the
        /// token provider element entirely.
        /// </summary>
        private static string Security(string providers, string adapters, string tokenProviders = "<tokenProviders><add name='cache' type='PrivoTia.Security.CacheTokenProvider, PrivoTia' /></tokenProviders>")
        {
            return "<security><authentication><providers>" + providers + "</providers>" + tokenProviders + "<adapters>" + adapters + "</adapters></authentication>"
                + "<identityMapgers><add name='single' type='PrivoTia.Security.SingleIdentityMapper, PrivoTia' /></identityMapgers>"
                + "<authorization><providers><add name='groups' type='Mars.PrivoTia.Security.WindowsGroupAuthorizationProvider, PrivoTia' /></providers></authorization></security>";
        }

        /// <summary>
        /// The group value goes into the attribute unchanged, so callers can pass a comma list or
        /// an empty string; mapper names the identity mapper the provider looks up.
        /// </summary>
        private static string WindowsProvider(string group, string mapper = "single")
        {
            return "<add name='windows' type='PrivoTia.Security.WindowsAuthenticationProvider, PrivoTia' group='" + group + "' mapper='" + mapper + "' />";
        }

        /// <summary>
        /// Adapter entries are concatenated in order, and that order decides which adapter is asked
        /// first.
        /// </summary>
        private const string WindowsAdapterEntry = "<add name='windows' type='PrivoTia.Security.WindowsAuthenticationAdapter, PrivoTia' />";
        private const string TokenAdapterEntry = "<add name='token' type='PrivoTia.Tests.TokenAdapter, PrivoTia.Tests' />";

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void WindowsUserIsCurrentOnlyInAListedGroup(bool inGroup)
        {
            // The current user's primary group, as reported by id -gn, makes a listed group; the
            // blank entry before the comma shows that a blank name does not admit the user on its
            // own.
            string group = inGroup ? Sandbox.Shell("id -gn") : "no-such-group";
            string result = Sandbox.Run(Security(WindowsProvider(" ," + group), WindowsAdapterEntry), () =>
            {
                Runtime runtime = new Runtime();
                runtime.Start();
                runtime.InitializeSecurityContext();
                return SecurityContext.Current.Identity.Name + "|" + SecurityContext.Current.Identity.IsAuthenticated;
            });
            // Outside the listed groups the context holds an anonymous identity: empty name and
            // not authenticated.
            Assert.Equal(inGroup ? Environment.UserName + "|True" : "|False", result);
        }

        [Theory]
        [InlineData("", "^[0-9A-F]{64}$")]
        [InlineData(" providerName='named'", "^named-")]
        public void IssuedTokensResolveToTheirIdentity(string providerName, string tokenPattern)
        {
            // Both providers are registered; without a providerName attribute the token is 64
            // uppercase hex digits, and providerName='named' makes NamedTokenProvider issue it as
            // "named-" plus the user name.
            string tokenProviders = "<tokenProviders" + providerName + "><add name='cache' type='PrivoTia.Security.CacheTokenProvider, PrivoTia' />"
                + "<add name='named' type='PrivoTia.Tests.NamedTokenProvider, PrivoTia.Tests' /></tokenProviders>";
            string result = Sandbox.Run(Security(WindowsProvider(""), TokenAdapterEntry, tokenProviders), () =>
            {
                Runtime runtime = new Runtime();
                runtime.Start();
                string token = Runtime.SecurityCenter.Authenticate(new WindowsCredential(WindowsIdentity.GetCurrent())).Token;
                // Logging off before each InitializeSecurityContext makes the name read afterwards
                // come from the token the adapter hands in, not from the earlier sign-in.
                Runtime.SecurityCenter.Logoff();
                TokenAdapter.Token = token;
                runtime.InitializeSecurityContext();
                string known = SecurityContext.Current.Identity.Name;
                Runtime.SecurityCenter.Logoff();
                // A token no provider issued resolves to an empty name, the third part the
                // assertion expects.
                TokenAdapter.Token = "unknown";
                runtime.InitializeSecurityContext();
                return string.Join("|", token, known, SecurityContext.Current.Identity.Name);
            });
            string[] parts = result.Split('|');
            Assert.Matches(tokenPattern, parts[0]);
            Assert.Equal(new[] { Environment.UserName, "" }, new[] { parts[1], parts[2] });
        }

        [Fact]
        public void LogoffLeavesThreadAndContextAnonymous()
        {
            string result = Sandbox.Run(Security(WindowsProvider(""), WindowsAdapterEntry), () =>
            {
                new Runtime().Start();
                AuthenticateToken token = Runtime.SecurityCenter.Authenticate(new WindowsCredential(WindowsIdentity.GetCurrent()));
                // Read while signed in, the thread principal and the security context both carry
                // the user's name.
                string signedIn = Thread.CurrentPrincipal.Identity.Name + "," + SecurityContext.Current.Identity.Name;
                Runtime.SecurityCenter.Logoff();
                return string.Join("|", token.Identity.Name, signedIn, Thread.CurrentPrincipal.Identity.IsAuthenticated, SecurityContext.Current.Identity.Name);
            });
            Assert.Equal(Environment.UserName + "|" + Environment.UserName + "," + Environment.UserName + "|False|", result);
        }

        [Fact]
        public void EachRequestKeepsItsOwnSecurityContext()
        {
            // The context set while first is current comes back when first is current again, while
            // a second request and no request at all both see an empty name, hence "|alice|".
            Assert.Equal("|alice|", Sandbox.Run("", () =>
            {
                HttpContext first = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
                HttpContext.Current = first;
                SecurityContext.Current = new SecurityContext(new PrivoTiaPrincipal(new PrivoTiaIdentity("1", "alice", "test", true)), null);
                HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
                string second = SecurityContext.Current.Identity.Name;
                HttpContext.Current = first;
                string again = SecurityContext.Current.Identity.Name;
                HttpContext.Current = null;
                return string.Join("|", second, again, SecurityContext.Current.Identity.Name);
            }));
        }

        [Fact]
        public void ProvidersAreChosenByCredentialTypeThenTag()
        {
            IAuthenticationProvider web = new MembershipAuthenticationProvider(null, "web");
            IAuthenticationProvider intranet = new MembershipAuthenticationProvider(null, "Intranet");
            IAuthenticationProvider windows = new WindowsAuthenticationProvider(new string[0]);
            // web comes before intranet, and both serve the same credential type.
            Mars.PrivoTia.AuthenticationProviderCollection providers = new Mars.PrivoTia.AuthenticationProviderCollection(new[] { web, intranet, windows });
            string username = new UsernamePasswordCredential("u", "p").Type;

            // Tag matching ignores case, so "intranet" picks the provider tagged "Intranet"; an
            // unknown tag falls back to web, and a credential type with no provider gives null
            // rather than an error.
            Assert.Same(intranet, providers.GetAuthenticationProvider(username, "intranet"));
            Assert.Same(web, providers.GetAuthenticationProvider(username, "other"));
            Assert.Same(windows, providers.GetAuthenticationProvider(new WindowsCredential(null).Type, null));
            Assert.Null(providers.GetAuthenticationProvider(new TestTokenCredential("t").Type, null));
        }

        [Fact]
        public void AuthenticationRulesAreKept()
        {
            // An unknown mapper name makes Start fail; the sandbox result is expected to start
            // with the exception's type name and message.
            Assert.StartsWith("PrivoTiaException: Cannot find IdentityMapper", Sandbox.Run(Security(WindowsProvider("", "nope"), WindowsAdapterEntry), () =>
            {
                new Runtime().Start();
                return "started";
            }));
            Assert.StartsWith("PrivoTiaException: Can not find AuthenticationProvider", Sandbox.Run(Security(WindowsProvider(""), WindowsAdapterEntry), () =>
            {
                new Runtime().Start();
                // Only a Windows provider is configured, so a user name and password credential
                // finds no provider.
                Runtime.SecurityCenter.Authenticate(new UsernamePasswordCredential("alice", "alice-pass1"));
                return "authenticated";
            }));
            // The first adapter with a credential decides, even when its token is unknown.
            Assert.Equal("|" + Environment.UserName + "|0", Sandbox.Run(Security(WindowsProvider(""), TokenAdapterEntry + WindowsAdapterEntry), () =>
            {
                Runtime runtime = new Runtime();
                runtime.Start();
                TokenAdapter.Token = "unknown";
                runtime.InitializeSecurityContext();
                string withToken = SecurityContext.Current.Identity.Name;
                // With Token null the token adapter yields no credential, so the Windows adapter
                // behind it is asked and the user's name appears; that identity carries no claims,
                // hence the 0.
                TokenAdapter.Token = null;
                runtime.InitializeSecurityContext();
                return withToken + "|" + SecurityContext.Current.Identity.Name + "|" + SecurityContext.Current.ClaimSet.Count();
            }));
            // Without a token provider a token credential resolves to no one.
            Assert.Equal("False", Sandbox.Run(Security(WindowsProvider(""), TokenAdapterEntry, ""), () =>
            {
                Runtime runtime = new Runtime();
                runtime.Start();
                // An empty string still makes a credential, so the missing token provider, not a
                // missing credential, is what leaves the identity unauthenticated.
                TokenAdapter.Token = "";
                runtime.InitializeSecurityContext();
                return SecurityContext.Current.Identity.IsAuthenticated.ToString();
            }));
        }
    }
}
