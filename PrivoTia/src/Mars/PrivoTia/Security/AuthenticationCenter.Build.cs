using System.Collections.Generic;
using System.Threading;

namespace Mars.PrivoTia.Security
{
    /// <summary>
    /// Builds the providers, the token provider and the adapters from configuration, and signs
    /// the current user off.
    /// </summary>
    public sealed partial class AuthenticationCenter
    {
        /// <summary>
        /// Each provider takes the identity mapper its configuration names.
        /// </summary>
        private IList<IAuthenticationProvider> BuildAuthenticationProviders(AuthenticationProviderConfigCollection configs, BuilderContext context)
        {
            List<IAuthenticationProvider> providers = new List<IAuthenticationProvider>();
            foreach (AuthenticationProviderConfig config in configs)
            {
                IAuthenticationProvider provider = _Factory.Create(context, config);
                provider.Mapper = config.Mapper;
                providers.Add(provider);
            }
            return providers;
        }

        /// <summary>
        /// The provider named by providerName, else the first one; null when none is configured.
        /// </summary>
        private ITokenProvider BuildTokenProvider(TokenProviderConfigCollection configs)
        {
            TokenProviderConfig chosen = null;
            foreach (TokenProviderConfig config in configs)
            {
                if (chosen == null || config.Name == configs.ProviderName)
                {
                    chosen = config;
                }
            }
            return chosen == null ? null : new TokenProviderFactory().Create(null, chosen);
        }

        private IList<IAuthenticationAdapter> BuildAdapters(AuthenticationAdapterConfigCollection configs)
        {
            List<IAuthenticationAdapter> adapters = new List<IAuthenticationAdapter>();
            AuthenticationAdapterFactory factory = new AuthenticationAdapterFactory();
            foreach (AuthenticationAdapterConfig config in configs)
            {
                adapters.Add(factory.Create(null, config));
            }
            return adapters;
        }

        /// <summary>
        /// The adapters forget their credentials; the thread and the security context become
        /// anonymous.
        /// </summary>
        internal void LogoffCurrentUser()
        {
            foreach (IAuthenticationAdapter adapter in _Adapters)
            {
                AuthenticationAdapter clearable = adapter as AuthenticationAdapter;
                if (clearable != null)
                {
                    clearable.ClearCredential();
                }
            }
            SecurityContext anonymous = SecurityContext.CreateAnonymous();
            Thread.CurrentPrincipal = anonymous.Principal;
            SecurityContext.Current = anonymous;
        }
    }
}
