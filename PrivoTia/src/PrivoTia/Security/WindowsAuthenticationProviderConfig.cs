/*
 * Authentication provider configuration with a single "group" attribute, a comma-separated list
 * that WindowsAuthenticationProviderAssembler, linked by the Assembler attribute, splits into
 * names.
 */
using System.Configuration;
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    [Assembler(typeof(WindowsAuthenticationProviderAssembler))]

    public class WindowsAuthenticationProviderConfig : AuthenticationProviderConfig
    {
        private const string STR_Group = "group";

        [ConfigurationProperty(STR_Group)]
        public string Group
        {
            get
            {
                return (string)base[STR_Group];
            }
        }

    }
}
