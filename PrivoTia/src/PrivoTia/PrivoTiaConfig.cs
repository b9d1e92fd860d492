/*
 * Maps the framework's configuration section onto four parts: logging, security, modules and
 * facade hosts. Each property returns the child element read under its matching name.
 */
using System.Configuration;
using PrivoTia.Hosting;
using PrivoTia.Logging;

namespace PrivoTia
{
    /// <summary>
    /// The "privoTia" configuration section.
    /// </summary>
    public class PrivoTiaConfig : ConfigurationSection
    {
        private const string STR_Logging = "logging";
        private const string STR_Security = "security";
        private const string STR_Hosting = "hosting";

        [ConfigurationProperty(STR_Logging)]
        public LoggingConfig Logging
        {
            get { return (LoggingConfig)this[STR_Logging]; }
        }

        [ConfigurationProperty(STR_Security)]
        public SecurityConfig Security
        {
            get { return (SecurityConfig)this[STR_Security]; }
        }

        [ConfigurationProperty(Constants.Config_Modules)]
        public PrivoTia.Config.ModuleConfigCollection Modules
        {
            get { return (PrivoTia.Config.ModuleConfigCollection)this[Constants.Config_Modules]; }
        }

        /// <summary>
        /// Each hosting entry may become a subclass of FacadeHostConfiguration, chosen through the
        /// polymorphic collection.
        /// </summary>
        [ConfigurationProperty(STR_Hosting)]
        public FacadeHostConfigurationCollection Hosting
        {
            get { return (FacadeHostConfigurationCollection)this[STR_Hosting]; }
        }
    }
}
