/*
 * Runs the server-side lifecycle. StartUp initializes logging, creates the service container and
 * SecurityCenter, loads and initializes each configured module, creates the facade hosts, then
 * starts the modules and finally the hosts; Stop shuts hosts down before modules. Modules are kept
 * by their configured name. GetService, SecurityCenter and InitializeSecurityContext read state
 * that only exists once StartUp has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PrivoTia.Config;
using PrivoTia.Hosting;
using PrivoTia.ServiceLocator;
using PrivoTia.Security;

using PrivoTia.Logging;

namespace PrivoTia
{
    public class PrivoTiaEnviroment
    {
        /// <summary>
        /// Keyed by module name; Dictionary.Add throws ArgumentException when two module configs
        /// share a name, and modules loaded before that entry stay registered.
        /// </summary>
        private readonly Dictionary<string, Module> _Modules = new Dictionary<string, Module>();

        private readonly PrivoTiaConfig _Config;

        internal PrivoTiaEnviroment(PrivoTiaConfig config)
        {
            _Config = config;
        }
        private IServiceContainer _Container;

        private void InitContainer()
        {
            _Container = new UnityServiceContainer();
        }

        #region Server Program Init and Stop

        /// <summary>
        /// Resolves from the container created in StartUp; before then _Container is null and the
        /// call throws NullReferenceException.
        /// </summary>
        public T GetService<T>()
        {
            return _Container.GetService<T>();
        }


        private void LoadModules(PrivoTia.Config.ModuleConfigCollection modules)
        {
            foreach (ModuleConfig moduleConfig in modules)
            {
                // Each module is created through its type's public parameterless constructor and
                // then cast to Module.
                Module m = (Module)Activator.CreateInstance(moduleConfig.Type);
                // All service configs of a module are verified before DoInit, so an invalid
                // service entry throws before that module initializes.
                foreach (ServiceConfig serviceConfig in moduleConfig.Services)
                {
                    serviceConfig.VerifyConfig();
                }


                // The context carries the shared container, so InitContainer must run before
                // LoadModules.
                ModuleConfigContext context = new ModuleConfigContext(_Container, moduleConfig);
                m.DoInit(context);
                _Modules.Add(moduleConfig.Name, m);
            }
        }

        internal void InitializeSecurityContext()
        {
            _SecurityCenter.InitializeSecurityContext();
        }


        internal SecurityCenter SecurityCenter
        {
            get
            {
                return _SecurityCenter;
            }
        }

        #region Start and Stop Modules

        private void StartModules()
        {
            foreach (Module module in _Modules.Values)
            {
                module.DoStart();
            }
        }
        #endregion


        ILog _Logger;
        private SecurityCenter _SecurityCenter;
        private IList<FacadeHost> _Hosts;

        /// <summary>
        /// do tasks of server-side. Module Loading will happen in this method.
        /// </summary>
        internal void StartUp()
        {
            LoggingInitializer loggingInitializer = new LoggingInitializer();
            loggingInitializer.Initlize(_Config.Logging);

            InitContainer();

            _SecurityCenter = new SecurityCenter();
            _SecurityCenter.Config(_Config.Security);
            // Security is configured before modules load, and every module is initialized before
            // any host exists.
            LoadModules(_Config.Modules);

            HostFactory hostFactory = new HostFactory();
            _Hosts = new List<FacadeHost>();
            FacadeHost host;
            // One host per hosting entry; hosts are created here but not started.
            foreach (Hosting.FacadeHostConfiguration hostConfig in _Config.Hosting)
            {
                host = hostFactory.Create(null, hostConfig);
                _Hosts.Add(host);
            }
            InitExecutePath();

            _Logger = LogManager.GetLogger("PrivoTia");
            _Logger.Info("Environment initialized successful");

            StartModules();
            _Logger.Info("Modules started");

            // Hosts start only after every module has started. If any host fails to start, Stop is
            // called on every host, including those not yet started, and the exception is
            // rethrown.
            try
            {
                foreach (FacadeHost h in _Hosts)
                {
                    h.Start();
                }
            }
            catch (Exception)
            {
                foreach (FacadeHost h in _Hosts)
                {
                    h.Stop();
                }
                throw;
            }
            _Logger.Info("Hosts started");


        }
        /// <summary>
        /// before Program End.
        /// </summary>
        internal void Stop()
        {
            // Hosts stop before modules, so no call reaches a stopped module.
            foreach (FacadeHost h in _Hosts)
            {
                // _Hosts and _Logger are assigned in StartUp, so Stop must be called after it.
                h.Stop();
            }
            _Logger.Info("Hosts stoped");

            foreach (Module module in _Modules.Values)
            {
                module.DoStop();
            }
            _Logger.Info("Modules stopped");
        }


        #endregion

        #region for myset


        private string _ExecutePath;
        /// <summary>
        /// Records the application domain's base directory, the folder the application was loaded
        /// from.
        /// </summary>
        private void InitExecutePath()
        {
            _ExecutePath = AppDomain.CurrentDomain.BaseDirectory;
        }


        #endregion
    }
}
