namespace PrivoTia.Logging
{
    using System;
    /// <summary>
    /// The appender will write log data to console.
    /// </summary>
    public class ConsoleLogAppender : LogAppender
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ConsoleLogAppender(){}

        /// <summary>
        /// <see cref="LogAppender.Log(LogEntry)" />
        /// </summary>
        /// <param name="logEntry"></param>
        public override void Log(LogEntry logEntry)
        {
            // Five lines per entry, one field each, with a space before each line break.
            // FileLogAppender writes the same layout.
            Console.WriteLine("date:{0} \r\nthread:{1} \r\nloglevel:{2} \r\nlogger:{3} \r\nmessage:{4}",
                logEntry.TimeStamp,
                logEntry.ThreadName,
                logEntry.Level,
                logEntry.LoggerName,
                logEntry.Message
                );
        }
    }
}
