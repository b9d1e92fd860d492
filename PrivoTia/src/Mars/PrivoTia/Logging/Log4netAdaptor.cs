/*
 * Writes framework LogEntry objects through a named log4net logger. Each entry is copied into a
 * log4net LoggingEventData; its level is mapped to one of five log4net levels and its extended
 * properties are copied. The user id and name come from SecurityContext.Current when the entry is
 * written, not from the entry. Write and Log do the same work.
 */
using System;
using log4net;
using Mars.PrivoTia.Security;

namespace Mars.PrivoTia.Logging
{
    using ObjectBuilder;
    [AssembleConfig(typeof(Log4netAdaptorConfig))]
    public class Log4netAdaptor:Logger
    {
        private log4net.ILog _log4netLog;

        public Log4netAdaptor(string log4netLoggerName)
        {
            // The parameterless XmlConfigurator.Configure reads log4net settings from the
            // application's config file. It runs again for every adaptor created.
            log4net.Config.XmlConfigurator.Configure();
            _log4netLog = log4net.LogManager.GetLogger(log4netLoggerName);
        }

        public void Write(LogEntry logEntry)
        {
            log4net.Core.LoggingEventData evData = WrapLoggingData(logEntry);
            log4net.Core.LoggingEvent evEvent = new log4net.Core.LoggingEvent(evData);
            this._log4netLog.Logger.Log(evEvent);
        }

        /// <summary>
        /// Throws PrivoTiaException for a level outside the five mapped here, so no event is written
        /// for it.
        /// </summary>
        private log4net.Core.LoggingEventData WrapLoggingData(LogEntry logEntry)
        {
            log4net.Core.LoggingEventData eventData = new log4net.Core.LoggingEventData();
            eventData.Domain = logEntry.AppDomainName;
            eventData.ExceptionString = logEntry.Exception == null ? null : logEntry.Exception.ToString();
            // Identity and UserName are read from the current security context, so an entry is
            // stamped with whoever is signed in on the writing thread.
            eventData.Identity = SecurityContext.Current.Identity.UserId;
            if (logEntry.Level == LogLevel.Debug)
            {
                eventData.Level = log4net.Core.Level.Debug;
            }
            else if (logEntry.Level == LogLevel.Error)
            {
                eventData.Level = log4net.Core.Level.Error;
            }
            else if (logEntry.Level == LogLevel.Fatal)
            {
                eventData.Level = log4net.Core.Level.Fatal;
            }
            else if (logEntry.Level == LogLevel.Information)
            {
                eventData.Level = log4net.Core.Level.Info;
            }
            else if (logEntry.Level == LogLevel.Warning)
            {
                eventData.Level = log4net.Core.Level.Warn;
            }
            else
            {
                throw new PrivoTiaException(string.Format("Cannot process the level :{0}", logEntry.Level)) ;
            }
            eventData.LoggerName = logEntry.LoggerName;
            eventData.Message = logEntry.Message;

            // A new dictionary per event, filled key by key, so the log4net event does not share
            // the entry's property collection.
            eventData.Properties = new log4net.Util.PropertiesDictionary();
            foreach(string key in logEntry.ExtendProperties.Keys)
            {
                eventData.Properties[key] = logEntry.ExtendProperties[key];
            }

            eventData.ThreadName = logEntry.ThreadName;
            eventData.TimeStamp = logEntry.TimeStamp;
            eventData.UserName = SecurityContext.Current.Identity.Name;
            return eventData;
        }

        /// <summary>
        /// Same conversion and write as Write; this is the override the Logger base calls.
        /// </summary>
        public override void Log(LogEntry logEntry)
        {
            log4net.Core.LoggingEventData evData = WrapLoggingData(logEntry);
            log4net.Core.LoggingEvent evEvent = new log4net.Core.LoggingEvent(evData);
            this._log4netLog.Logger.Log(evEvent);
        }
    }
}
