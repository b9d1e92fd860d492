using Mars.PrivoTia.Config;
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    /// <summary>
    /// Adds what authentication providers need to the context they are built with.
    /// </summary>
    public abstract class AuthenticationExtension
    {
        public abstract void AddBuilderContext(BuilderContext builderContext);
    }

    public class AuthenticationExtensionConfig : NameTypeConfigElement
    {
    }

    public class AuthenticationExtensionConfigCollection : PolymorphicConfigurationElementCollection<AuthenticationExtensionConfig>
    {
    }

    public class AuthenticationExtensionFactory : AssemblerBasedObjectFactory<AuthenticationExtension, AuthenticationExtensionConfig>
    {
    }
}
