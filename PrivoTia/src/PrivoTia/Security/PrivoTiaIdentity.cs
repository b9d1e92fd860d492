/*
 * Holds read-only platform identity values and wraps them in an IPrincipal for the .NET security
 * model. Each property returns the value given to the constructor. The principal exposes the
 * identity as its IIdentity and answers every role check with false.
 */
using System.Security.Principal;

namespace PrivoTia.Security
{
    /// <summary>
    /// The platform identity of a user: the global id and name.
    /// </summary>
    public class PrivoTiaIdentity : IIdentity
    {
        private string _UserId;
        private string _Name;
        private string _AuthenticationType;
        private bool _IsAuthenticated;

        public PrivoTiaIdentity(string userId, string name, string authenticationType, bool isAuthenticated)
        {
            _UserId = userId;
            _Name = name;
            _AuthenticationType = authenticationType;
            _IsAuthenticated = isAuthenticated;
        }

        public string UserId
        {
            get { return _UserId; }
        }

        public string Name
        {
            get { return _Name; }
        }

        public string AuthenticationType
        {
            get { return _AuthenticationType; }
        }

        public bool IsAuthenticated
        {
            get { return _IsAuthenticated; }
        }
    }

    /// <summary>
    /// Carries no roles; the user's claims are in the SecurityContext.
    /// </summary>
    public class PrivoTiaPrincipal : IPrincipal
    {
        private PrivoTiaIdentity _Identity;

        public PrivoTiaPrincipal(PrivoTiaIdentity identity)
        {
            _Identity = identity;
        }

        public IIdentity Identity
        {
            get { return _Identity; }
        }

        /// <summary>
        /// Whatever role is asked for, the result is false, so any IsInRole-based authorization
        /// denies this principal every role.
        /// </summary>
        public bool IsInRole(string role)
        {
            return false;
        }
    }
}
