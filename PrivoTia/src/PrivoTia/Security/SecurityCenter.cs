/*
 * Serves as the entry point for authentication and per-thread security state. Config builds the
 * named identity mappers and hands the same mapper collection to a new authentication center and a
 * new authorization center, so it must run before any other member. A successful authentication,
 * whether from explicit credentials in Authenticate or from the current user in
 * InitializeSecurityContext, sets both Thread.CurrentPrincipal and SecurityContext.Current, the
 * latter with the user's claims.
 */
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;
using System.Web;

using PrivoTia.Config;
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    public class SecurityCenter : ISecurityCenter
    {
        private AuthenticationCenter _AuthenticationCenter;
        private AuthorizationCenter _AuthorizationCenter;
        private IdentityMapperCollection _IdentityMappers;

        internal void Config(SecurityConfig config)
        {
			List<IIdentityMapper> mappers = new List<IIdentityMapper>();
			IdentityMapperFactory assembleFactory = new IdentityMapperFactory();
			foreach (IdentityMapperConfig mConfig in config.IdentityMappers)
			{
				IIdentityMapper mapper= assembleFactory.Create(null,mConfig);
				// The mapper's name is copied from its configuration entry after the factory
				// creates it.
				mapper.Name = mConfig.Name;
				mappers.Add(mapper);
			}
            _IdentityMappers = new IdentityMapperCollection(mappers);
			
            _AuthenticationCenter = new AuthenticationCenter(
                config.AuthenticationConfig,
                _IdentityMappers
                );

            _AuthorizationCenter = new AuthorizationCenter(
                config.AuthorizationConfig,
                _IdentityMappers);


        }

        /// <summary>
        /// 驗證身份
        /// </summary>
        /// <param name="credential"></param>
        /// <returns></returns>
        public AuthenticateToken Authenticate(Credential credential)
        {
            try
            {
                AuthenticateToken token= _AuthenticationCenter.Authenticate(credential);
                // A null token means no successful authentication; null is returned and neither
                // the thread principal nor SecurityContext is changed.
                if (token == null)
                    return null;
                // The thread principal and SecurityContext each get their own PrivoTiaPrincipal for
                // the same identity.
                Thread.CurrentPrincipal = new PrivoTiaPrincipal(token.Identity);
                // The claim set comes from the authorization center, with one lookup for each
                // successful authentication.
                SecurityContext.Current =
                    new SecurityContext(
                        new PrivoTiaPrincipal(token.Identity),
                        _AuthorizationCenter.GetUserClaimSet(token.Identity));

                return token;
   
            }
            catch (AuthenticationException)
            {
                throw;
            }
        }

        public void Logoff()
        {
            // Only the authentication center is told; Thread.CurrentPrincipal and SecurityContext
            // are not reset in this method.
            _AuthenticationCenter.LogoffCurrentUser();
        }


        internal void InitializeSecurityContext()
        {
            var identity=this._AuthenticationCenter.AuthenticateCurrentUser();
            // When the current user cannot be authenticated, the identity is null and both the
            // thread principal and SecurityContext keep their previous values.
            if (identity != null)
            {
                Thread.CurrentPrincipal = new PrivoTiaPrincipal(identity);
                SecurityContext.Current =
                        new SecurityContext(
                            new PrivoTiaPrincipal(identity),
                            this._AuthorizationCenter.GetUserClaimSet(identity));
            }
        }
    }
}
