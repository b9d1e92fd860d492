/*
 * Appends each log entry as five labelled lines to a text file and creates the file at
 * construction if it is absent. Each Log call opens the file, writes, flushes and closes it, so no
 * handle is held between calls.
 */
namespace PrivoTia.Logging
{
using System.IO;
using PrivoTia.ObjectBuilder;
    
    /// <summary>
    /// The class write log to File
    /// </summary>
    [AssembleConfig(typeof(FileLogAppenderConfig))]
    public class FileLogAppender : LogAppender
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filePath">file path</param>
        public FileLogAppender(string filePath )
            : base()
        {
            if (!File.Exists(filePath))
            {
                // File.Create returns an open stream, which is closed at once so the new empty
                // file is not left locked.
                File.Create(filePath).Close();
            }
            this._FilePath = filePath;
        }


        /// <summary>
        /// <see cref="LogAppender.Log" />
        /// </summary>
        /// <param name="logEntry"></param>
        public override void Log(LogEntry logEntry)
        {
            using (FileStream fileStream=new FileStream(this._FilePath,FileMode.Append ,FileAccess.Write))
            {
                StreamWriter writer=new StreamWriter(fileStream);
               
                writer.WriteLine("date:{0} \r\nthread:{1} \r\nloglevel:{2} \r\nlogger:{3} \r\nmessage:{4}",
                     logEntry.TimeStamp,
                    logEntry.ThreadName,
                    logEntry.Level,
                    logEntry.LoggerName,
                    logEntry.Message
                    );

                // Flush moves the writer's buffered text into the file stream before the using
                // block closes that stream.
                writer.Flush();

            }
        }


        /// <summary>
        /// The log file path
        /// </summary>
        public string _FilePath;
    }
}
