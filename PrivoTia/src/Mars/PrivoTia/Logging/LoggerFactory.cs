/*
 * Specializes the assembler-based object factory for ILogger products configured by LoggerConfig.
 */
using Mars.PrivoTia.ObjectBuilder;

namespace Mars.PrivoTia.Logging {
	public class LoggerFactory : AssemblerBasedObjectFactory<ILogger, LoggerConfig> {
	}
}
