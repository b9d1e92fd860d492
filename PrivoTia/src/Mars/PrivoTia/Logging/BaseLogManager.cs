/*
 * Builds an ILog for a name by wrapping one new log4net-backed logger in a LoggerWraper; each call
 * creates fresh instances.
 */
using System.Collections.Generic;

namespace Mars.PrivoTia.Logging
{
    using Mars.PrivoTia;

    public class BaseLogManager
    {
        public static ILog GetLogger(string loggerName)
        {
            List<ILogger> loggers = new List<ILogger>();
            loggers.Add(new Log4netAdaptor(loggerName));
            return new LoggerWraper(loggers);
        }
    }


}
