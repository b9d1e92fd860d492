/*
 * Declares the single-method contract for accepting a log entry.
 */
namespace PrivoTia.Logging
{
    public interface ILogger
    {
        #region Methods

        void Log(LogEntry logEntry);

        #endregion
    }
}
