/*
 * Routes messages from named loggers to one shared array of appenders. Setup swaps in a new array.
 * Each logger reads the array at the moment it writes, so loggers obtained before Setup still
 * reach appenders set up later.
 */
namespace PrivoTia.Logging
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// Hands out loggers whose entries go to every appender set up.
    /// </summary>
    public static class LogManager
    {
        /// <summary>
        /// Starts empty, so logging before Setup writes nowhere instead of failing.
        /// </summary>
        private static ILogAppender[] _Appenders = new ILogAppender[0];

        public static void Setup(IList<ILogAppender> appenders)
        {
            // The array is filled before the field is swapped, so a logger that is looping over
            // the old array finishes with it, undisturbed.
            ILogAppender[] copy = new ILogAppender[appenders.Count];
            appenders.CopyTo(copy, 0);
            _Appenders = copy;
        }

        public static ILog GetLogger(string name)
        {
            return new Log(name);
        }

        private class Log : ILog
        {
            private readonly string _Name;

            public Log(string name)
            {
                _Name = name;
            }

            public void Info(string message)
            {
                LogEntry entry = new LogEntry();
                entry.TimeStamp = DateTime.Now;
                // An unnamed thread is shown by its managed id, for example "7".
                entry.ThreadName = Thread.CurrentThread.Name ?? Thread.CurrentThread.ManagedThreadId.ToString();
                entry.Level = LogLevel.Information;
                entry.LoggerName = _Name;
                entry.Message = message;
                entry.AppDomainName = AppDomain.CurrentDomain.FriendlyName;
                foreach (ILogAppender appender in _Appenders)
                {
                    appender.Log(entry);
                }
            }
        }
    }
}
