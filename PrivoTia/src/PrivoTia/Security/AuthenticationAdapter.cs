using Mars.PrivoTia.Config;

namespace PrivoTia.Security
{
    /// <summary>
    /// Base of the adapters that find the current user's credential.
    /// </summary>
    public abstract class AuthenticationAdapter : IAuthenticationAdapter
    {
        public abstract Credential GetCredential();

        /// <summary>
        /// Keeps the token of a sign-in where the adapter finds it again; nothing by default.
        /// </summary>
        public virtual void SetCredential(AuthenticateToken token)
        {
        }

        /// <summary>
        /// Forgets the current credential at log-off; nothing by default.
        /// </summary>
        public virtual void ClearCredential()
        {
        }
    }

    public class AuthenticationAdapterConfig : NameTypeConfigElement
    {
    }
}
