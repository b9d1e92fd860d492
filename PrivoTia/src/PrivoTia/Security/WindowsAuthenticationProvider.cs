/*
 * Authenticates Windows credentials by group membership, using a WindowsPrincipal built over the
 * credential's identity. The group list comes from the constructor and is scanned on each call.
 * The first group the account belongs to yields an identity whose id and name are both the
 * credential's name.
 */
using System.Security.Principal;
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    /// <summary>
    /// Authenticates Windows credentials whose account is in one of the configured groups.
    /// </summary>
    [AssembleConfig(typeof(WindowsAuthenticationProviderConfig))]
    public class WindowsAuthenticationProvider : IAuthenticationProvider
    {
        private string[] _Groups;
        private string _Mapper;

        public WindowsAuthenticationProvider(string[] groups)
        {
            _Groups = groups;
        }

        public string Tag
        {
            get { return null; }
        }

        public string CredentialType
        {
            get { return "http://privotia.codeplex.com/security/2010/credentialtype/windows"; }
        }

        public string Mapper
        {
            get { return _Mapper; }
            set { _Mapper = value; }
        }

        /// <summary>
        /// Empty group names are skipped; with no group listed any account is accepted.
        /// </summary>
        public UserIdentity Authenticate(Credential credential)
        {
            // Credentials of any other kind give null instead of an exception.
            WindowsCredential windowsCredential = credential as WindowsCredential;
            if (windowsCredential == null)
            {
                return null;
            }
            WindowsPrincipal principal = new WindowsPrincipal(windowsCredential.Identity);
            // This stays true only while no non-empty group has been checked. For example, groups
            // {"", null} accept any account, while {"", "Admins"} accept only members of Admins.
            bool anyGroup = true;
            foreach (string group in _Groups)
            {
                if (string.IsNullOrEmpty(group))
                {
                    continue;
                }
                if (principal.IsInRole(group))
                {
                    return new UserIdentity(windowsCredential.Name, windowsCredential.Name);
                }
                anyGroup = false;
            }
            return anyGroup ? new UserIdentity(windowsCredential.Name, windowsCredential.Name) : null;
        }
    }
}
