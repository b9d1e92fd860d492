/*
 * Authenticates users for single sign-on. A provider is chosen by credential type and tag, and the
 * provider's local identity is mapped to a global one through the mapper that the provider names.
 * A token string is made for that identity, and UserAuthenticated is raised. Transfer credentials
 * are first turned into credentials by a matching serializer. AuthenticateCurrentUser asks each
 * configured adapter in turn for a credential and authenticates the first usable one. Its token
 * credentials are resolved by the token provider instead.
 */
using System;
using Mars.PrivoTia.Security;
using System.Collections.Generic;
using Mars.PrivoTia.ObjectBuilder;
using Mars.PrivoTia.Caching;
using Mars.PrivoTia.Security.Claims;
using System.Security.Principal;
using System.Threading;

namespace Mars.PrivoTia.Security
{
    /// <summary>
    /// Provider common interface of user authentication, for single sign on case.
    /// </summary>
    public sealed partial class AuthenticationCenter
    {
        private AuthenticationProviderFactory _Factory = new AuthenticationProviderFactory();
        /// <summary>
        /// All available authentication providers
        /// </summary>
        private AuthenticationProviderCollection _AuthenticationProviders;
        /// <summary>
        /// Record user's login states
        /// </summary>
        private LoginCacheManager LoginCacheManager;
        /// <summary>
        /// Identity mapper list
        /// </summary>
        private IdentityMapperCollection _Mappers;
        /// <summary>
        /// Cache of authentication providers mapping from base token
        /// </summary>
        private ICacheManager AuthenticationProvidersCache;
        /// <summary>
        /// Serializer List
        /// </summary>
        private IEnumerable<ITransferCredentialSerializer> _TransferCredentialSerializers;
        /// <summary>
        /// Token Provider
        /// </summary>
        private ITokenProvider _TokenProvider;

        private AuthenticationAdapterCollection _Adapters;

        /// <summary>
        /// Build order matters: extensions are created and join the builder context first, then
        /// providers are built from that context. After them come the token provider, mapper
        /// verification and the adapters.
        /// </summary>
        internal AuthenticationCenter(AuthenticationConfig config,
            IdentityMapperCollection mappers)
        {
            BuilderContext context = new BuilderContext();
            //building order :extention->else1
            List<AuthenticationExtension> extensions = new List<AuthenticationExtension>();
            //build extentions
            AuthenticationExtensionFactory extensionFactory = new AuthenticationExtensionFactory();
            foreach (AuthenticationExtensionConfig extensionConfig in config.Extensions)
            {
                extensions.Add(extensionFactory.Create(context,extensionConfig));
            }
            // Extensions get the context only after all of them are created, and always before any
            // provider is built from it.
            foreach(AuthenticationExtension extension in extensions)
            {
                extension.AddBuilderContext(context);
            }
            //build providers
            {
                IList<Mars.PrivoTia.Security.IAuthenticationProvider> providers = BuildAuthenticationProviders(config.Providers,context);
                _AuthenticationProviders =new AuthenticationProviderCollection(providers);
                _TokenProvider = BuildTokenProvider(config.TokenProviders);
                // Every provider's mapper name is checked now, so a missing mapper fails
                // construction instead of a later Authenticate call.
                VerifyAuthenticationProviderMappers(providers, mappers);


                _Adapters = new AuthenticationAdapterCollection(BuildAdapters(config.Adapters));
            }


        }

        /// <summary>
        /// Throws PrivoTiaException for the first provider whose Mapper name has no match; with no
        /// providers it only stores the mappers.
        /// </summary>
        private void VerifyAuthenticationProviderMappers(IList<Mars.PrivoTia.Security.IAuthenticationProvider> providers, IdentityMapperCollection mappers)
        {
            foreach (Mars.PrivoTia.Security.IAuthenticationProvider p in providers)
            {
                if (mappers.GetMapper(p.Mapper) == null)
                {
                    throw new PrivoTiaException(string.Format("Cannot find IdentityMapper for provider {0}, expected mapper name is {1}", p, p.Mapper));
                }
            }
            _Mappers = mappers;
        }

        private IAuthenticationProvider GetProviderForCredential(Credential credential)
        {
            // Prefers a provider whose tag matches; otherwise the first provider of that
            // credential type is used.
            return _AuthenticationProviders.GetAuthenticationProvider(credential.Type, credential.Tag);
        }

        private ITransferCredentialSerializer GetSerializerForTransferCredential(TransferCredential credential)
        {
            // The first serializer, in enumeration order, that supports the credential type is
            // used.
            foreach (ITransferCredentialSerializer serializer in _TransferCredentialSerializers)
            {
                if (serializer.SupportCredentialType(credential.CredentialType))
                {
                    return serializer;
                }
            }
            return null;
        }

        private string GenerateTokenString(PrivoTiaIdentity identity)
        {
            // With no token provider the token string stays empty, and callers still receive an
            // AuthenticateToken.
            string tokenString = string.Empty;
            if (_TokenProvider != null)
            {
                tokenString = _TokenProvider.GenerateToken(identity);
            }
            return tokenString;
        }

        public event EventHandler<AuthenticateNotifyEventArgs> UserAuthenticated;
        private void RaiseUserAuthenticated(PrivoTiaIdentity identity)
        {
            // The null check skips the call when there are no subscribers. Handlers run on the
            // authenticating thread before the caller gets its result.
            if (UserAuthenticated != null)
            {
                UserAuthenticated(this, new AuthenticateNotifyEventArgs(identity));
            }
        }

        ///// <summary>
        ///// Authenticate with a transferCredential object. 
        ///// Authorize an identity with a encoded credential from caller.
        ///// It's just a common way for external caller to authorize an identity, especially for external authorize system,
        ///// Because all authorize system have agreement of data-transfering(the token instance encoded by base64).
        ///// </summary>
        ///// <param name="transferCredential"></param>
        ///// <returns></returns>
        public AuthenticateToken Authenticate(TransferCredential transferCredential)
        {
            ITransferCredentialSerializer tokenSerializer = GetSerializerForTransferCredential(transferCredential);
            if (tokenSerializer == null)
            {
                throw new PrivoTiaException(string.Format("Can not find serializer of Credential type : {0}", transferCredential.CredentialType));
            }
            // The deserialized credential takes the same provider, mapping and token path as a
            // direct call.
            Credential credential = tokenSerializer.Deserialize(transferCredential);
            return Authenticate(credential);
        }

        public AuthenticateToken Authenticate(Credential credential)
        {
            IAuthenticationProvider provider = GetProviderForCredential(credential);
            if (provider == null)
            {
                throw new PrivoTiaException(string.Format("Can not find AuthenticationProvider for Credential type :{0}", credential.Type));
            }
            // The provider may return null. GetGlobalIdentity then returns null, so this method
            // returns null with no token and no event.
            UserIdentity identity = provider.Authenticate(credential);

            UserIdentity globalIdentity = GetGlobalIdentity(identity, provider);
            if (globalIdentity == null)
            {
                return null;
            }

            // The Id and Name come from the global identity, and the authentication type comes
            // from the provider's CredentialType.
            PrivoTiaIdentity privoTiaIdentity = new PrivoTiaIdentity(globalIdentity.Id, globalIdentity.Name, provider.CredentialType, true);

            //produce token which will transfer to other aspnet application,and for identify then.
            string tokenStr = GenerateTokenString(privoTiaIdentity);

            // Raised only after mapping succeeded and the token was made, so a failed mapping
            // never notifies subscribers.
            RaiseUserAuthenticated(privoTiaIdentity);

            return new AuthenticateToken(privoTiaIdentity, tokenStr);

        }


        private UserIdentity GetGlobalIdentity(UserIdentity localIdentity, IAuthenticationProvider authenticationProvider)
        {
            // A null local identity returns null before the provider is checked, so a failed login
            // does not throw here.
            if (localIdentity == null)
            {
                return null;
            }
            if (authenticationProvider == null)
            {
                throw new ArgumentNullException("authenticationProvider");
            }

            IIdentityMapper mapper = _Mappers.GetMapper(authenticationProvider.Mapper);
            if (mapper == null)
            {
                // The mapper is looked up again on each call even though the constructor checked
                // it.
                throw new PrivoTiaException(string.Format("Cannot find mapper {0}.", authenticationProvider.Mapper));
            }
            return mapper.GetGlobalIdentity(localIdentity);

        }

        private IIdentityMapper GetIdentityMapper(IAuthenticationProvider authenticationProvider)
        {
            return _Mappers.GetMapper(authenticationProvider.Mapper);
        }

        internal PrivoTiaIdentity AuthenticateCurrentUser()
        {
            // Adapters are asked in order. A token credential ends the loop with whatever the
            // token provider returns, even null. Any other credential ends it only when
            // authentication yields a token; otherwise the next adapter is tried. Authenticate can
            // still throw if no provider handles the credential.
            foreach (IAuthenticationAdapter adapter in _Adapters)
            {
                Credential credential = adapter.GetCredential();
                if (credential != null)
                {
                    if (credential is TokenCredential)
                    {
                        TokenCredential tokenCredential = credential as TokenCredential;
                        // Without a token provider, token credentials always resolve to null.
                        PrivoTiaIdentity identity = _TokenProvider == null ? null : _TokenProvider.GetIdentitybyToken(tokenCredential.Token);
                        if (identity != null)
                        {
                            RaiseUserAuthenticated(identity);
                        }
                        return identity;
                    }
                    else
                    {
                        AuthenticateToken token = Authenticate(credential);
                        if(token!=null)
                        {
                            return token.Identity;
                        }

                        
                    }
                }
            }
            return null;

        }

        private void SetCurrentUserIdentity(AuthenticateToken token)
        {
           
            // Thread.CurrentPrincipal is set for the current thread only.
            Thread.CurrentPrincipal = new PrivoTiaPrincipal(token.Identity);
            
        }
    }
}
