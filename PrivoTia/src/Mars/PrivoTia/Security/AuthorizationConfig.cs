/*
 * Config element exposing the authorization provider collection under the "providers" child
 * element.
 */
using System.Configuration;
using Mars.PrivoTia.Config;

namespace Mars.PrivoTia.Security
{
    public class AuthorizationConfig : ConfigurationElement
    {
        private const string STR_Providers = "providers";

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
