/*
 * Keeps the current user's principal and claim set in an ambient slot. Inside a request that slot
 * is the current HttpContext's Items; otherwise it is a thread-static field. Reading an empty slot
 * gives a fresh anonymous context, so callers get an empty claim set rather than null.
 */
using System;
using System.Web;
using Mars.PrivoTia.Security.Claims;

namespace PrivoTia.Security
{
    /// <summary>
    /// The signed-in user and the claims granted to it, kept per request inside a web request
    /// and per thread outside one.
    /// </summary>
    public class SecurityContext
    {
        /// <summary>
        /// A private object used as the key cannot collide with any string key that other code
        /// stores in HttpContext.Items.
        /// </summary>
        private static readonly object _ItemKey = new object();

        /// <summary>
        /// Each thread has its own copy, so a context set outside a request is invisible to other
        /// threads.
        /// </summary>
        [ThreadStatic]
        private static SecurityContext _ThreadCurrent;

        private PrivoTiaPrincipal _Principal;
        private ClaimSet _ClaimSet;

        public SecurityContext(PrivoTiaPrincipal principal, ClaimSet claimSet)
        {
            _Principal = principal;
            _ClaimSet = claimSet;
        }

        /// <summary>
        /// Never null: without a signed-in user it is an anonymous context.
        /// </summary>
        public static SecurityContext Current
        {
            get
            {
                HttpContext httpContext = HttpContext.Current;
                SecurityContext current = httpContext != null ? (SecurityContext)httpContext.Items[_ItemKey] : _ThreadCurrent;
                // A new anonymous instance is built on every read while nothing is stored, so two
                // such reads give different objects.
                return current ?? CreateAnonymous();
            }
            set
            {
                HttpContext httpContext = HttpContext.Current;
                if (httpContext != null)
                {
                    httpContext.Items[_ItemKey] = value;
                }
                else
                {
                    _ThreadCurrent = value;
                }
            }
        }

        public PrivoTiaPrincipal Principal
        {
            get { return _Principal; }
        }

        public PrivoTiaIdentity Identity
        {
            get { return (PrivoTiaIdentity)_Principal.Identity; }
        }

        public ClaimSet ClaimSet
        {
            get { return _ClaimSet; }
        }

        internal static SecurityContext CreateAnonymous()
        {
            return new SecurityContext(
                new PrivoTiaPrincipal(new PrivoTiaIdentity(string.Empty, string.Empty, string.Empty, false)),
                new ClaimSet(new ClaimObject[0]));
        }
    }
}
