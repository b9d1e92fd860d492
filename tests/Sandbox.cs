using System;
using System.Diagnostics;
using System.IO;

// AppDomains are created and unloaded by many tests; Mono is only stable doing that one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PrivoTia.Tests
{
    /// <summary>
    /// Runs a test body in a new AppDomain whose configuration file holds the given privoTia
    /// section, so each body starts its own Runtime.
    /// </summary>
    internal static class Sandbox
    {
        public static readonly string RepositoryRoot = FindRepositoryRoot();

        /// <summary>
        /// The body's result, or the type and message of what it threw.
        /// </summary>
        public static string Run(string privoTia, Func<string> body, string configuration = "")
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".config");
            File.WriteAllText(file, "<configuration><configSections><section name=\"privoTia\" type=\"PrivoTia.PrivoTiaConfig, PrivoTia\" /></configSections>"
                + "<privoTia>" + privoTia + "</privoTia>" + configuration + "</configuration>");
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file };
            AppDomain domain = AppDomain.CreateDomain("sandbox", null, setup);
            try
            {
                domain.SetData("body", body);
                domain.DoCallBack(Invoke);
                return (string)domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(file);
            }
        }

        private static void Invoke()
        {
            string result;
            try
            {
                result = ((Func<string>)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception e)
            {
                result = e.GetType().Name + ": " + e.Message;
            }
            AppDomain.CurrentDomain.SetData("result", result);
        }

        /// <summary>
        /// A new membership database from the example site's schema and seed users.
        /// </summary>
        public static string CreateMembershipDatabase()
        {
            string database = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            string script = Path.Combine(RepositoryRoot, "HelloPrivoTia.Web", "App_Data", "membership.sql");
            using (Process sqlite = Process.Start(new ProcessStartInfo("sqlite3", string.Format("\"{0}\" \".read '{1}'\"", database, script)) { UseShellExecute = false }))
            {
                sqlite.WaitForExit();
            }
            return database;
        }

        public static string Shell(string command)
        {
            ProcessStartInfo info = new ProcessStartInfo("/bin/sh", "-c \"" + command + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }

        private static string FindRepositoryRoot()
        {
            string directory = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(directory, "Security.slnx")))
            {
                directory = Path.GetDirectoryName(directory.TrimEnd('/'));
            }
            return directory;
        }
    }
}
