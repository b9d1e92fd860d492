/*
 * Sets up a throwaway copy of the example site and drives it over HTTP. The constructor copies
 * pages and test assemblies into a new temp folder, rewrites Web.config and the nginx config,
 * builds the membership database with sqlite3, starts the FastCGI server and nginx as child
 * processes, then polls until the home page answers. Send uses one cookie container for all calls,
 * so a sign-in's AUTH cookie goes out with later requests; Dispose kills the processes and deletes
 * the folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PrivoTia.Tests
{
    /// <summary>
    /// The example site copied with the test's assemblies and a new membership database, served
    /// by fastcgi-mono-server4 behind nginx on free loopback ports, with one browser's cookies.
    /// </summary>
    internal sealed class WebSite : IDisposable
    {
        private readonly List<Process> _Processes = new List<Process>();
        private readonly CookieContainer _Cookies = new CookieContainer();
        /// <summary>
        /// Each instance gets its own folder under the temp path, holding the site and the nginx
        /// config.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string _Url;

        public WebSite(string httpModuleType = "PrivoTia.Aspnet.AspnetRuntime, PrivoTia.Aspnet")
        {
            string source = Path.Combine(Sandbox.RepositoryRoot, "HelloPrivoTia.Web");
            string site = Path.Combine(_Folder, "site");
            Directory.CreateDirectory(Path.Combine(site, "App_Data"));
            Directory.CreateDirectory(Path.Combine(site, "bin"));
            foreach (string page in Directory.GetFiles(source, "*.aspx"))
            {
                File.Copy(page, Path.Combine(site, Path.GetFileName(page)));
            }
            foreach (string assembly in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                File.Copy(assembly, Path.Combine(site, "bin", Path.GetFileName(assembly)));
            }
            // Only the HTTP module type in Web.config is replaced, so a test can run the same site
            // under another module.
            File.WriteAllText(Path.Combine(site, "Web.config"), File.ReadAllText(Path.Combine(source, "Web.config"))
                .Replace("PrivoTia.Aspnet.AspnetRuntime, PrivoTia.Aspnet", httpModuleType));
            // The database is built from the site's membership.sql script for each instance, so
            // every site starts with the accounts that script creates.
            Sandbox.Shell(string.Format("sqlite3 '{0}/App_Data/membership.db' < '{1}/App_Data/membership.sql'", site, source));

            // Both ports are written into the nginx config in place of the fixed 8080 and 9000 it
            // ships with.
            int web = FreePort();
            int fastCgi = FreePort();
            File.WriteAllText(Path.Combine(_Folder, "nginx.config"), File.ReadAllText(Path.Combine(source, "nginx.config"))
                .Replace("127.0.0.1:8080", "127.0.0.1:" + web).Replace("127.0.0.1:9000", "127.0.0.1:" + fastCgi));
            Start("fastcgi-mono-server4", string.Format("/applications=/:{0} /socket=tcp:127.0.0.1:{1}", site, fastCgi));
            Start("nginx", string.Format("-p {0} -c {0}/nginx.config", _Folder));
            _Url = "http://127.0.0.1:" + web + "/";
            // Polls Default.aspx every half second and gives up after 120 waits, about a minute
            // plus request time; the constructor returns either way, so a site that never answered
            // shows up as failed assertions later.
            for (int i = 0; Send("Default.aspx").Status != 200 && i < 120; i++)
            {
                Thread.Sleep(500);
            }
        }

        public Response Send(string page, string form = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(_Url + page);
            request.CookieContainer = _Cookies;
            // Redirects are not followed, so a sign-in's 302 and the Set-Cookie on it reach the
            // caller.
            request.AllowAutoRedirect = false;
            request.Timeout = 60000;
            HttpWebResponse response;
            try
            {
                if (form != null)
                {
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    byte[] body = Encoding.UTF8.GetBytes(form);
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                // Error statuses such as 404 or 500 arrive as a WebException whose response is
                // read like any other; only a failure with no response, such as a refused
                // connection, yields the default Response with Status 0.
                response = (HttpWebResponse)e.Response;
                if (response == null)
                {
                    return new Response();
                }
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                // A missing Set-Cookie header becomes "", so callers can use Contains without a
                // null check.
                return new Response { Status = (int)response.StatusCode, SetCookie = response.Headers["Set-Cookie"] ?? "", Body = reader.ReadToEnd() };
            }
        }

        public void Dispose()
        {
            foreach (Process process in _Processes)
            {
                // Processes are killed and awaited before the folder goes, since the site and
                // nginx config live in it.
                process.Kill();
                process.WaitForExit();
            }
            Directory.Delete(_Folder, true);
        }

        private void Start(string fileName, string arguments)
        {
            // Each started process is kept so Dispose can stop it.
            _Processes.Add(Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true }));
        }

        private static int FreePort()
        {
            // The listener is stopped at once so the server processes can bind the chosen port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public class Response
        {
            /// <summary>
            /// Stays 0 when no response was received.
            /// </summary>
            public int Status;
            public string SetCookie = "";
            public string Body = "";
        }
    }
}
