/*
 * Configuration element grouping the authentication settings into four child collections:
 * providers, token providers, extensions and adapters. Each property reads its collection from the
 * configuration system's property bag by element name.
 */
using System.Configuration;

using PrivoTia.Config;

namespace PrivoTia.Security
{
    /// <summary>
    /// 安全性配置
    /// </summary>
    public class AuthenticationConfig : ConfigurationElement
    {
        /// <summary>
        /// Each name is used both in a ConfigurationProperty attribute and in the matching getter's
        /// base indexer, so both must stay identical for the getter to read the element its
        /// attribute declares.
        /// </summary>
        private const string STR_Providers = "providers";
        private const string STR_TokenProviders = "tokenProviders";
        private const string STR_Extensions = "extensions";
        private const string STR_Adapters = "adapters";

        /// <summary>
        /// 驗證提供者。
        /// </summary>
        [ConfigurationProperty(STR_Providers)]
        public AuthenticationProviderConfigCollection Providers
        {
            get
            {
                // The configuration system creates each child element from the property's declared
                // type, which is the type each getter casts to.
                return (AuthenticationProviderConfigCollection)base[STR_Providers];
            }
        }

        /// <summary>
        /// TokenProvider 生成器。
        /// </summary>
        [ConfigurationProperty(STR_TokenProviders)]
        public TokenProviderConfigCollection TokenProviders
        {
            get
            {
                return (TokenProviderConfigCollection)base[STR_TokenProviders];
            }
        }

        /// <summary>
        /// 取得延伸服務。
        /// </summary>
        [ConfigurationProperty(STR_Extensions)]
        public AuthenticationExtensionConfigCollection Extensions
        {
            get
            {
                return (AuthenticationExtensionConfigCollection)base[STR_Extensions];
            }
        }

        /// <summary>
        /// 取得配接器相關服務。
        /// </summary>
        [ConfigurationProperty(STR_Adapters)]
        public AuthenticationAdapterConfigCollection Adapters
        {
            get
            {
                return (AuthenticationAdapterConfigCollection)base[STR_Adapters];
            }
        }

    }
}
