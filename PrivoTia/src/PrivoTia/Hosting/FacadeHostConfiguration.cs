using Mars.PrivoTia.Config;

namespace PrivoTia.Hosting
{
    /// <summary>
    /// A facade host entry; without an assembler the host class itself is created.
    /// </summary>
    public class FacadeHostConfiguration : NameTypeConfigElement
    {
    }

    public class FacadeHostConfigurationCollection : PolymorphicConfigurationElementCollection<FacadeHostConfiguration>
    {
    }
}
