namespace PrivoTia.Logging
{
    using System.Collections.Generic;
    using PrivoTia.Config;

    /// <summary>
    /// Utility class to initilize logging
    /// </summary>
    public class LoggingInitializer
    {
        /// <summary>
        /// Initilize logging
        /// </summary>
        /// <param name="config">logging configuration</param>
        public void Initlize(LoggingConfig config)
        {
            IList<ILogAppender> appenders = new List<ILogAppender>();

            LoggerFactory loggerFactory = new LoggerFactory();

            // With no appenders configured, a console appender is used, so log entries always have
            // somewhere to go.
            if (config.Appenders.Count == 0)
            {
                appenders.Add(new ConsoleLogAppender());//will writes log to console
            }
            foreach (LogAppenderConfig appenderConfig in config.Appenders)
            {
                // The context is null, so appender assemblers must not depend on it.
                ILogAppender appender = loggerFactory.Create(null, appenderConfig);
                appenders.Add(appender);
            }

            LogManager.Setup(appenders);
        }
    }
}
