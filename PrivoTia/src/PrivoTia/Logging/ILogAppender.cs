namespace PrivoTia.Logging
{
    /// <summary>
    /// Writes log entries somewhere.
    /// </summary>
    public interface ILogAppender
    {
        void Log(LogEntry logEntry);
    }

    public abstract class LogAppender : ILogAppender
    {
        public abstract void Log(LogEntry logEntry);
    }

    /// <summary>
    /// Writes entries under a logger's name.
    /// </summary>
    public interface ILog
    {
        void Info(string message);
    }
}
