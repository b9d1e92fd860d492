/*
 * Gives a module its configuration and the shared service container, and registers business
 * services by interface and in the runtime. BuildService creates an instance through
 * ServiceBuilder, assigns its identifier, then lets a fresh Unity container wrap it in an
 * interception proxy that tracks public method calls.
 */
namespace PrivoTia
{
    using System;
    using ModuleLoader;
    using Config;
    using ServiceLocator;
using Microsoft.Practices.Unity.InterceptionExtension;
using Microsoft.Practices.Unity;
using CallingTrack;


    /// <summary>
    /// <see cref=" IModuleContext " />
    /// </summary>
    public class ModuleConfigContext : IModuleContext
    {


        private ModuleConfig _Config;
        private IServiceContainer _ServiceContainer;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="container"></param>
        /// <param name="config"></param>
        public ModuleConfigContext(IServiceContainer container, ModuleConfig config)
        {
            this._ServiceContainer = container;
            this._Config = config;
        }
      

        /// <summary>
        /// It the IOC container used by this loader
        /// </summary>
        public IServiceContainer ServiceContainer
        {
            get { return _ServiceContainer; }
        }
        

        /// <summary>
        /// <see cref="IModuleContext.RegisterBizService" />
        /// </summary>
        public BizService RegisterBizService(BizService service, params Type[] asInterfaces)
        {
            foreach (Type t in asInterfaces)
            {
                // Each interface is checked just before it is registered, so on a failed check the
                // exception leaves interfaces listed earlier already registered.
                if (!t.IsAssignableFrom(service.GetType()))
                {
                    throw new PrivoTiaException(string.Format( "The BizService {0} cannot be registered as {1}", service, t));
                }
                _ServiceContainer.RegisterService(t, service);
            }

            // Registered in the runtime under ServiceId, which BuildService sets from module name,
            // a dollar sign and service name.
            Runtime.RegisterService(service.ServiceId, service);
            
            return service;
        }

        /// <summary>
        /// <see cref=" IModuleContext.Config" />
        /// </summary>
        public ModuleConfig Config
        {
            get { return _Config; }
        }

        /// <summary>
        /// Build a service, using method tracker to intercept service method call
        /// </summary>
        /// <param name="serviceConfig"></param>
        /// <param name="moduleName"></param>
        /// <returns></returns>
        public BizService BuildService(PrivoTia.Config.ServiceConfig serviceConfig, string moduleName)
        {
       
            // A new container per call, so interception policy is configured afresh for each
            // service.
            UnityContainer unityContainer = new UnityContainer();
            unityContainer.AddNewExtension<Interception>().Configure<Interception>()
                .AddPolicy("serviceTracker")
                .AddCallHandler(new ServiceCallHandler(null))
                .AddMatchingRule(new CallingTrack.BizServicePublicMethodMatchingRole());

            unityContainer.Configure<Interception>()
               .SetDefaultInterceptorFor(serviceConfig.Type, new TransparentProxyInterceptor());


            ServiceBuilder serviceBuilder = new ServiceBuilder(_ServiceContainer);
            BizService service=serviceBuilder.BuildService(serviceConfig);
            // For module Orders and service Pricing this gives Orders$Pricing.
            service.ServiceId = moduleName + "$" + serviceConfig.Name;


            // BuildUp applies the interceptor set for serviceConfig.Type to the existing instance,
            // and its result is returned in place of the raw service.
            return (BizService)unityContainer.BuildUp(serviceConfig.Type, service);
          
        }


    }
}
