using PrivoTia.Config;
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Hosting
{
    /// <summary>
    /// Facade host factory, used to create facace host
    /// </summary>
    public class HostFactory : AssemblerBasedObjectFactory<FacadeHost, FacadeHostConfiguration>
    {
    }
}
