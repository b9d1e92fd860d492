/*
 * ModuleConfig subtype that adds no members of its own.
 */
using PrivoTia.Security;
using PrivoTia.Logging;

namespace PrivoTia.Config
{
    public class CommonModuleConfig : ModuleConfig
    {
    }
}
