using System;
using System.Threading;
using PrivoTia.Security;
using Xunit;

namespace PrivoTia.Tests
{
    public class SecurityTests
    {
        private const string Mappers = "<identityMapgers><add name='single' type='PrivoTia.Security.SingleIdentityMapper, PrivoTia' /></identityMapgers>"
            + "<authorization><providers><add name='groups' type='Mars.PrivoTia.Security.WindowsGroupAuthorizationProvider, PrivoTia' /></providers></authorization>";

        private static string Membership(string database)
        {
            return "<connectionStrings><add name='membership' connectionString='Data Source=" + database + "' /></connectionStrings>"
                + "<system.web><membership defaultProvider='sqlite'><providers><clear />"
                + "<add name='sqlite' type='System.Web.Security.SqliteMembershipProvider, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a' connectionStringName='membership' applicationName='HelloPrivoTia' passwordFormat='Clear' />"
                + "</providers></membership></system.web>";
        }

        private const string UsernameSecurity = "<security><authentication>"
            + "<extensions><add name='membership' type='PrivoTia.Security.MembershipProvidersAuthenticationExtension, PrivoTia' /></extensions>"
            + "<providers><add name='username' type='PrivoTia.Security.MembershipAuthenticationProvider, PrivoTia' membershipProvider='sqlite' mapper='single' /></providers>"
            + "<tokenProviders><add name='cache' type='PrivoTia.Security.CacheTokenProvider, PrivoTia' /></tokenProviders>"
            + "</authentication>" + Mappers + "</security>";

        [Fact]
        public void UsernameAndPasswordSignInThroughMembership()
        {
            string result = Sandbox.Run(UsernameSecurity, () =>
            {
                new Runtime().Start();
                AuthenticateToken wrong = Runtime.SecurityCenter.Authenticate(new UsernamePasswordCredential("alice", "wrong"));
                string before = SecurityContext.Current.Identity.Name;
                AuthenticateToken token = Runtime.SecurityCenter.Authenticate(new UsernamePasswordCredential("alice", "alice-pass1"));
                return string.Join("|", wrong == null, before, token.Identity.Name, token.Token.Length, Thread.CurrentPrincipal.Identity.Name, SecurityContext.Current.Identity.Name, SecurityContext.Current.Identity.IsAuthenticated);
            }, Membership(Sandbox.CreateMembershipDatabase()));
            Assert.Equal("True||alice|64|alice|alice|True", result);
        }
    }
}
