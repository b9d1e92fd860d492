/*
 * Checks user-name-and-password credentials against an ASP.NET membership provider. The assembler
 * reads the configured provider name and looks that MembershipProvider up as a builder-context
 * extension. It then builds the authentication provider from that provider and the entry's tag. If
 * the name resolves to nothing, assembly stops with a configuration error. Authenticate passes
 * each credential's user name and password to ValidateUser.
 */
using System.Configuration;
using System.Web.Security;

using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    /// <summary>
    /// Authenticates user names and passwords through a membership provider.
    /// </summary>
    [AssembleConfig(typeof(MembershipAuthenticationProviderConfig))]
    public class MembershipAuthenticationProvider : IAuthenticationProvider
    {
        private MembershipProvider _MembershipProvider;
        private string _Tag;
        private string _Mapper;

        public MembershipAuthenticationProvider(MembershipProvider membershipProvider, string tag)
        {
            _MembershipProvider = membershipProvider;
            _Tag = tag;
        }

        public string Tag
        {
            get { return _Tag; }
        }

        public string CredentialType
        {
            get { return "http://privotia.codeplex.com/security/2010/credentialtype/username"; }
        }

        public string Mapper
        {
            get { return _Mapper; }
            set { _Mapper = value; }
        }

        /// <summary>
        /// Null when the membership provider refuses the password.
        /// </summary>
        public UserIdentity Authenticate(Credential credential)
        {
            // The cast throws InvalidCastException for a credential that does not implement
            // IUsernamePasswordCredential, where the Windows provider returns null instead.
            IUsernamePasswordCredential usernamePassword = (IUsernamePasswordCredential)credential;
            if (!_MembershipProvider.ValidateUser(usernamePassword.Username, usernamePassword.Password))
            {
                return null;
            }
            // The user name becomes both the id and the name; for example, user "ann" yields
            // UserIdentity("ann", "ann").
            return new UserIdentity(usernamePassword.Username, usernamePassword.Username);
        }
    }

    /// <summary>
    /// Names the membership provider, one of those MembershipProvidersAuthenticationExtension adds.
    /// </summary>
    [Assembler(typeof(MembershipAuthenticationProviderAssembler))]
    public class MembershipAuthenticationProviderConfig : AuthenticationProviderConfig
    {
        private const string STR_MembershipProvider = "membershipProvider";

        /// <summary>
        /// With IsRequired, the configuration system rejects an entry that lacks the attribute
        /// while it reads the section, before any assembler runs.
        /// </summary>
        [ConfigurationProperty(STR_MembershipProvider, IsRequired = true)]
        public string MembershipProvider
        {
            get { return (string)this[STR_MembershipProvider]; }
        }
    }

    public class MembershipAuthenticationProviderAssembler : AuthenticationProviderAssembler
    {
        public override IAuthenticationProvider Assemble(IBuilderContext context, AuthenticationProviderConfig objectConfiguration)
        {
            MembershipAuthenticationProviderConfig config = (MembershipAuthenticationProviderConfig)objectConfiguration;
            // A null result means no extension of that type was registered under the configured
            // name, and that is turned into a ConfigurationErrorsException naming the provider.
            MembershipProvider membershipProvider = context.GetExtension<MembershipProvider>(config.MembershipProvider);
            if (membershipProvider == null)
            {
                throw new ConfigurationErrorsException(string.Format("Cannot find membership provider {0}", config.MembershipProvider));
            }
            return new MembershipAuthenticationProvider(membershipProvider, config.Tag);
        }
    }
}
