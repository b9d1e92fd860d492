namespace PrivoTia.Logging
{
    using System;
    using System.Configuration;
    using System.IO;
    using Mars.PrivoTia.Config;
    using PrivoTia.ObjectBuilder;

    /// <summary>
    /// An appender entry; without an assembler the appender class itself is created.
    /// </summary>
    public class LogAppenderConfig : NameTypeConfigElement
    {
    }

    public class AppenderConfigCollection : PolymorphicConfigurationElementCollection<LogAppenderConfig>
    {
    }

    public class LoggerConfigCollection : PolymorphicConfigurationElementCollection<LoggerConfig>
    {
    }

    /// <summary>
    /// A file appender entry; a relative file path is taken from the application's base directory.
    /// </summary>
    [Assembler(typeof(FileLogAppenderAssembler))]
    public class FileLogAppenderConfig : LogAppenderConfig
    {
        private const string STR_FilePath = "filePath";

        [ConfigurationProperty(STR_FilePath, IsRequired = true)]
        public string FilePath
        {
            get { return (string)this[STR_FilePath]; }
        }
    }

    public class FileLogAppenderAssembler : IAssembler<ILogAppender, LogAppenderConfig>
    {
        public ILogAppender Assemble(IBuilderContext context, LogAppenderConfig objectConfiguration)
        {
            FileLogAppenderConfig config = (FileLogAppenderConfig)objectConfiguration;
            return new FileLogAppender(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, config.FilePath));
        }
    }
}
