/*
 * Root security configuration element with authentication, identity mapper and authorization child
 * elements.
 */
using System.Configuration;

namespace Mars.PrivoTia.Security
{
    public class SecurityConfig : ConfigurationElement
    {
        private const string STR_Authentication = "authentication";
        /// <summary>
        /// The key is spelled "identityMapgers", and config files must use that exact spelling for
        /// the mappers to load.
        /// </summary>
        private const string STR_IdentityMapgers = "identityMapgers";
        private const string STR_Authorization = "authorization";

        [ConfigurationProperty(STR_Authentication)]
        public AuthenticationConfig AuthenticationConfig
        {
            get
            {
                return (AuthenticationConfig)this[STR_Authentication];
            }
        }


        /// <summary>
        /// The getter casts the stored element to IdentityMapperConfigCollection.
        /// </summary>
        [ConfigurationProperty(STR_IdentityMapgers)]
        public IdentityMapperConfigCollection IdentityMappers
        {
            get
            {
                return (IdentityMapperConfigCollection)this[STR_IdentityMapgers];
            }
        }

        [ConfigurationProperty(STR_Authorization)]
        public AuthorizationConfig AuthorizationConfig
        {
            get
            {
                return (AuthorizationConfig)this[STR_Authorization];
            }
        }
    }
}
