/*
 * Starts and stops one environment built from the configuration section, and keeps a registry of
 * business services by id. The environment and the registry are static, so all Runtime instances
 * in an AppDomain share them. Start and Stop use one lock, and the registry uses its own. Stop
 * drops the environment and empties the registry, so a later Start rebuilds everything.
 */
using System.Collections.Generic;
using System.Configuration;
using PrivoTia.Security;

namespace PrivoTia
{
    /// <summary>
    /// Starts one environment per AppDomain from the "privoTia" section and keeps its services.
    /// </summary>
    public class Runtime
    {
        private const string STR_Section = "privoTia";

        private static readonly object _SyncRoot = new object();
        private static PrivoTiaEnviroment _Enviroment;
        private static readonly Dictionary<string, BizService> _Services = new Dictionary<string, BizService>();

        /// <summary>
        /// Only the first call in an AppDomain starts the environment; later calls do nothing.
        /// </summary>
        public void Start()
        {
            lock (_SyncRoot)
            {
                if (_Enviroment != null)
                {
                    return;
                }
                // A missing section gives null here, which is turned into a PrivoTiaException that
                // names the section.
                PrivoTiaConfig config = (PrivoTiaConfig)ConfigurationManager.GetSection(STR_Section);
                if (config == null)
                {
                    throw new PrivoTiaException(string.Format("Configuration section {0} is missing", STR_Section));
                }
                PrivoTiaEnviroment enviroment = new PrivoTiaEnviroment(config);
                enviroment.StartUp();
                // Assigned only after StartUp returns, so a failed start leaves no environment and
                // the next Start tries again.
                _Enviroment = enviroment;
            }
        }

        public void Stop()
        {
            lock (_SyncRoot)
            {
                if (_Enviroment == null)
                {
                    return;
                }
                _Enviroment.Stop();
                _Enviroment = null;
                // The registry lock is taken inside _SyncRoot here, while the shown registry
                // methods take only the registry lock, so the two are never taken in the opposite
                // order.
                lock (_Services)
                {
                    _Services.Clear();
                }
            }
        }

        public void InitializeSecurityContext()
        {
            // Needs Start to have run first; before Start or after Stop the field is null and the
            // call throws NullReferenceException.
            _Enviroment.InitializeSecurityContext();
        }

        public static void RegisterService(string serviceId, BizService service)
        {
            lock (_Services)
            {
                _Services[serviceId] = service;
            }
        }

        /// <summary>
        /// Null for an unknown id.
        /// </summary>
        public static BizService GetService(string serviceId)
        {
            BizService service;
            lock (_Services)
            {
                _Services.TryGetValue(serviceId, out service);
            }
            return service;
        }

        /// <summary>
        /// Resolved by the environment by type, not through the id registry above.
        /// </summary>
        public static T GetService<T>()
        {
            return _Enviroment.GetService<T>();
        }

        public static ISecurityCenter SecurityCenter
        {
            get { return _Enviroment.SecurityCenter; }
        }
    }
}
