/*
 * Reads the providers child collection from an authorization configuration element.
 */
namespace PrivoTia.Security
{
    using System.Configuration;

    /// <summary>
	/// Authorizaton configuration
	/// </summary>
    public class AuthorizationConfig : ConfigurationElement
	{
		/// <summary>
		/// Key shared by the property attribute and the indexer lookup below.
		/// </summary>
		private const string STR_Providers = "providers";
        
        /// <summary>
        /// Gets the authorization providers
        /// </summary>
        [ConfigurationProperty(STR_Providers)]
        public AuthorizationProviderConfigCollection Providers
        {
            get
            {
                return (AuthorizationProviderConfigCollection)this[STR_Providers];
            }
        }

    }
}
