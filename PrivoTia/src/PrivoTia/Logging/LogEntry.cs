namespace PrivoTia.Logging
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Log levels, from the least to the most severe.
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Information,
        Warning,
        Error,
        Fatal
    }

    /// <summary>
    /// One entry that a logger hands to the appenders.
    /// </summary>
    public class LogEntry
    {
        private IDictionary<string, object> _ExtendProperties = new Dictionary<string, object>();

        public DateTime TimeStamp { get; set; }

        public string ThreadName { get; set; }

        public LogLevel Level { get; set; }

        public string LoggerName { get; set; }

        public string Message { get; set; }

        public string AppDomainName { get; set; }

        public Exception Exception { get; set; }

        /// <summary>
        /// Never null.
        /// </summary>
        public IDictionary<string, object> ExtendProperties
        {
            get { return _ExtendProperties; }
        }
    }
}
