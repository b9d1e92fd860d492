/*
 * Configuration for authentication, read by AuthenticationCenter: provider, token provider,
 * extension and adapter collections, each under its own child element.
 * AuthenticationProviderConfigCollection is a polymorphic collection of provider configs with no
 * members of its own.
 */
using System.Configuration;

namespace Mars.PrivoTia.Security
{
    public class AuthenticationProviderConfigCollection : Mars.PrivoTia.Config.PolymorphicConfigurationElementCollection<AuthenticationProviderConfig>
    {
       
     
    }



    public class AuthenticationConfig : ConfigurationElement
    {
        /// <summary>
        /// Each constant names both the attribute in the config file and the indexer key, so the
        /// two stay in step.
        /// </summary>
        private const string STR_Providers = "providers";
        private const string STR_TokenProviders = "tokenProviders";
        private const string STR_Extensions = "extensions";
        private const string STR_Adapters = "adapters";

        /// <summary>
        /// The .NET configuration system creates the element, and the getter casts it back to the
        /// declared collection type.
        /// </summary>
        [ConfigurationProperty(STR_Providers)]
        public AuthenticationProviderConfigCollection Providers
        {
            get
            {
                return (AuthenticationProviderConfigCollection)this[STR_Providers];
            }
        }

        [ConfigurationProperty(STR_TokenProviders)]
        public TokenProviderConfigCollection TokenProviders
        {
            get
            {
                return (TokenProviderConfigCollection)this[STR_TokenProviders];
            }
        }

        [ConfigurationProperty(STR_Extensions)]
        public AuthenticationExtensionConfigCollection Extensions
        {
            get
            {
                return (AuthenticationExtensionConfigCollection)this[STR_Extensions];
            }
        }

        [ConfigurationProperty(STR_Adapters)]
        public AuthenticationAdapterConfigCollection Adapters
        {
            get
            {
                return (AuthenticationAdapterConfigCollection)this[STR_Adapters];
            }
        }

    }
}
