/*
 * Tests logging output by starting a Runtime inside Sandbox with a chosen logging section and
 * capturing the console through Console.SetOut. One test configures a file appender and a console
 * appender. It expects both outputs to hold the start-up entry, a custom logger's entry and the
 * hosts-started entry. The other uses an empty privoTia section and expects the start-up entry on
 * the console.
 */
using System;
using System.IO;
using PrivoTia.Logging;
using Xunit;

namespace PrivoTia.Tests
{
    public class LoggingTests
    {
        private const string Entry = "loglevel:Information \r\nlogger:PrivoTia \r\nmessage:Environment initialized successful";
        private const string CustomEntry = "loglevel:Information \r\nlogger:custom \r\nmessage:hello";

        [Fact]
        public void ConfiguredAppendersEachWriteEveryEntry()
        {
            string file = Path.GetTempFileName();
            string result = Sandbox.Run("<logging><appenders><add name='file' type='PrivoTia.Logging.FileLogAppender, PrivoTia' filePath='" + file + "' />"
                + "<add name='console' type='PrivoTia.Logging.ConsoleLogAppender, PrivoTia' /></appenders></logging>", () =>
            {
                StringWriter console = new StringWriter();
                Console.SetOut(console);
                new Runtime().Start();
                LogManager.GetLogger("custom").Info("hello");
                return console.ToString();
            });
            string written = File.ReadAllText(file);
            File.Delete(file);
            foreach (string text in new[] { result, written })
            {
                // The pattern is anchored at the start, so the first entry written must be the
                // start-up message, preceded by its date and thread lines.
                Assert.Matches(@"^date:\S+ \S+ \r\nthread:.+ \r\n" + Entry, text);
                Assert.Contains(CustomEntry, text);
                Assert.Contains("message:Hosts started", text);
            }
        }

        [Fact]
        public void WithoutAppendersTheConsoleLogs()
        {
            string result = Sandbox.Run("", () =>
            {
                StringWriter console = new StringWriter();
                Console.SetOut(console);
                new Runtime().Start();
                return console.ToString();
            });
            Assert.Contains(Entry, result);
        }
    }
}
