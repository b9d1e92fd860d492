/*
 * Abstract base implementing ILogger, leaving Log for subclasses to define.
 */
namespace PrivoTia.Logging
{
    public abstract  class Logger : ILogger
    {
        #region Methods

        public abstract void Log(LogEntry logEntry);

        #endregion
    }
}
