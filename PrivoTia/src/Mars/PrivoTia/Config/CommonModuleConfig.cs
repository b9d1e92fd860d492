/*
 * Concrete ModuleConfig that adds no members of its own.
 */
namespace Mars.PrivoTia.Config
{
    public class CommonModuleConfig : ModuleConfig
    {
    }
}
