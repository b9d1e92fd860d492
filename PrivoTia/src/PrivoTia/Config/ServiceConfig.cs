namespace PrivoTia.Config
{
    using System.Configuration;
    using Mars.PrivoTia.Config;
    using PrivoTia.ModuleLoader;

    /// <summary>
    /// A business service: its class, the interfaces it is registered as and its components.
    /// </summary>
    public class ServiceConfig : NameTypeConfigElement
    {
        [ConfigurationProperty(Constants.Config_Interfaces)]
        [ConfigurationCollection(typeof(NameTypeConfigElement), AddItemName = Constants.Config_Interface)]
        public NamedElementCollection<NameTypeConfigElement> Interfaces
        {
            get { return (NamedElementCollection<NameTypeConfigElement>)this[Constants.Config_Interfaces]; }
        }

        [ConfigurationProperty("components")]
        [ConfigurationCollection(typeof(ServiceComponentConfig), AddItemName = Constants.Config_Component)]
        public NamedElementCollection<ServiceComponentConfig> ComponentsConfig
        {
            get { return (NamedElementCollection<ServiceComponentConfig>)this["components"]; }
        }

        /// <summary>
        /// Throws PrivoTiaException when the type does not load or is no BizService.
        /// </summary>
        public void VerifyConfig()
        {
            if (this.Type == null)
            {
                throw new PrivoTiaException(string.Format("Cannot load type {0} of service {1}", this.TypeName, this.Name));
            }
            if (!typeof(BizService).IsAssignableFrom(this.Type))
            {
                throw new PrivoTiaException(string.Format("Service {0} of type {1} is not a BizService", this.Name, this.Type));
            }
        }
    }
}
