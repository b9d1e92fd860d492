/*
 * Declares a logging class with no members.
 */
namespace Mars.PrivoTia.Logging
{
    public class LoggingInitializer
    {
  
    }
}
