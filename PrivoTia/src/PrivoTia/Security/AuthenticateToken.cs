using System;

namespace PrivoTia.Security
{
    /// <summary>
    /// The result of a sign-in: the identity and the token that stands for it.
    /// </summary>
    public class AuthenticateToken
    {
        private PrivoTiaIdentity _Identity;
        private string _Token;

        public AuthenticateToken(PrivoTiaIdentity identity, string token)
        {
            _Identity = identity;
            _Token = token;
        }

        public PrivoTiaIdentity Identity
        {
            get { return _Identity; }
        }

        public string Token
        {
            get { return _Token; }
        }
    }

    public class AuthenticateNotifyEventArgs : EventArgs
    {
        private PrivoTiaIdentity _Identity;

        public AuthenticateNotifyEventArgs(PrivoTiaIdentity identity)
        {
            _Identity = identity;
        }

        public PrivoTiaIdentity Identity
        {
            get { return _Identity; }
        }
    }

    public class AuthenticationException : PrivoTiaException
    {
        public AuthenticationException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Signs users in and out.
    /// </summary>
    public interface ISecurityCenter
    {
        /// <summary>
        /// Null when the credential is refused.
        /// </summary>
        AuthenticateToken Authenticate(Credential credential);

        void Logoff();
    }
}
