/*
 * Configuration element for a logger that adds no members to NameTypeConfigElement.
 */
using PrivoTia.Config;

namespace PrivoTia.Logging
{
    public class LoggerConfig
        : NameTypeConfigElement
    {
    }
}
