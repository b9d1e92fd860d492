/*
 * Closes AssemblerBasedObjectFactory over ILogAppender and LogAppenderConfig, adding only an empty
 * constructor.
 */
namespace PrivoTia.Logging
{
    public class LoggerFactory : PrivoTia.ObjectBuilder.AssemblerBasedObjectFactory<ILogAppender, LogAppenderConfig>
    {
        public LoggerFactory()
        {
        }
    }
}
