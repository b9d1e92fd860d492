/*
 * Describes an authentication provider in configuration. Besides its name and type, it carries a
 * mapper name, which AuthenticationCenter copies onto the built provider, and a tag.
 * AuthenticationProviderAssembler is the base for the assemblers that [Assembler] on a provider's
 * configuration class can name.
 */
using System.Configuration;
using Mars.PrivoTia.Config;
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    /// <summary>
    /// An authentication provider entry: the identity mapper its users go through, and its tag.
    /// </summary>
    public class AuthenticationProviderConfig : NameTypeConfigElement
    {
        private const string STR_Mapper = "mapper";
        private const string STR_Tag = "tag";

        [ConfigurationProperty(STR_Mapper)]
        public string Mapper
        {
            get { return (string)this[STR_Mapper]; }
        }

        [ConfigurationProperty(STR_Tag)]
        public string Tag
        {
            get { return (string)this[STR_Tag]; }
        }
    }

    public abstract class AuthenticationProviderAssembler : IAssembler<IAuthenticationProvider, AuthenticationProviderConfig>
    {
        public abstract IAuthenticationProvider Assemble(IBuilderContext context, AuthenticationProviderConfig objectConfiguration);
    }
}
