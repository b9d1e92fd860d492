/*
 * Module loading context that carries a module's service container and configuration. It gathers
 * policy injection policies and registers services under interfaces. It also builds services that
 * are wrapped for policy injection. Each BuildService call makes an Enterprise Library
 * configuration source from the policies added so far. Policies must therefore be added with
 * AddPolicy before the services they should affect are built.
 */
using System;
using Mars.PrivoTia.Config;
using Mars.PrivoTia.ServiceLocator;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection.Configuration;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.PolicyInjection;
namespace Mars.PrivoTia
{
    public class ModuleConfigContext : Mars.PrivoTia.ModuleLoader.IModuleContext
    {
        private ModuleConfig _Config;
        private IServiceContainer _ServiceContainer;

        /// <summary>
        /// Policies in the order added; each BuildService copies all of them into a fresh
        /// PolicyInjectionSettings.
        /// </summary>
        private List<PolicyData> _InjectionPolicies = new List<PolicyData>();


        public ModuleConfigContext(IServiceContainer container, ModuleConfig config)
        {
            _ServiceContainer = container;
            _Config = config;
        }

        public IServiceContainer ServiceContainer
        {
            get
            {
                return _ServiceContainer;
            }
        }

        public ModuleConfig Config
        {
            get
            {
                return _Config;
            }
        }

        public void AddPolicy(PolicyData policyData)
        {
            _InjectionPolicies.Add(policyData);
        }

        private IConfigurationSource BuildEnterpriseLibraryConfiguration()
        {
            DictionaryConfigurationSource source = new DictionaryConfigurationSource();
            PolicyInjectionSettings settings = new PolicyInjectionSettings();
            foreach (PolicyData policyData in _InjectionPolicies)
            {
                settings.Policies.Add(policyData);
            }
            // The settings are stored under the section name "policyInjection", where
            // PolicyInjection.Wrap looks for them.
            source.Add("policyInjection", settings);
            return source;
        }

        /// <summary>
        /// Each interface is checked before that one registration. If a later interface fails,
        /// earlier interfaces stay registered before the exception. With no interfaces nothing is
        /// registered and the service is returned unchanged.
        /// </summary>
        public BizService RegisterBizService(BizService service,params Type[] asInterfaces)
        {
            foreach(Type asInterface in asInterfaces)
            { 
                if (!asInterface.IsAssignableFrom(service.GetType()))
                {
                    throw new PrivoTiaException(string.Format("The BizService {0} cannot be registered as {1}", service, asInterface));
                }
                _ServiceContainer.RegisterService(asInterface,service);
            }
            return service;
        }

        public BizService BuildService(ServiceConfig serviceConfig)
        {
            // Building is delegated to ServiceBuilder, which resolves constructor dependencies
            // from this context's container.
            ModuleLoader.ServiceBuilder builder = new ModuleLoader.ServiceBuilder(_ServiceContainer);
            BizService service = builder.BuildService(serviceConfig);
            IConfigurationSource source = BuildEnterpriseLibraryConfiguration();

            // Wrap returns the object to use in place of the built instance, so callers must keep
            // the returned service for the policies to apply.
            BizService warpedService = PolicyInjection.Wrap<BizService>(source, service);

            return warpedService;
        }


    }
}
