/*
 * Exposes the appenders and loggers sections of a logging configuration element as typed
 * collections filled by the configuration system.
 */
namespace PrivoTia.Logging
{
    using System.Configuration;

    /// <summary>
    /// Logging configuration
    /// </summary>
    public class LoggingConfig : ConfigurationElement
    {
		/// <summary>
		/// Each key is both the XML child element name and the indexer key used by its getter, so
		/// attribute and lookup must stay in step.
		/// </summary>
		private const string STR_Appenders = "appenders";
		private const string STR_Loggers = "loggers";
		
		
        /// <summary>
        /// The appenders
        /// </summary>
        [ConfigurationProperty(STR_Appenders)]
        public AppenderConfigCollection Appenders
        {
            get
            {
                return (AppenderConfigCollection)base[STR_Appenders];
            }
        }

        /// <summary>
        /// Get the loggers
        /// </summary>
        [ConfigurationProperty(STR_Loggers)]
        public LoggerConfigCollection Loggers
        {
            get
            {
                return (LoggerConfigCollection)this[STR_Loggers];
            }
        }

    }
}
