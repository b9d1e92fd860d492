using Mars.PrivoTia.Config;

namespace PrivoTia.Security
{
    /// <summary>
    /// A token provider entry; without an assembler the provider class itself is created.
    /// </summary>
    public class TokenProviderConfig : NameTypeConfigElement
    {
    }
}
