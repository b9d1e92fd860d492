/*
 * Holds one module's configuration: its module class, a data type name and its named services.
 * Type loads the module class, with a default class when none is given. DeserializeElement exposes
 * the protected base reader, so a collection can let an instance it created read its own XML.
 */
namespace PrivoTia.Config
{
    using System;
    using System.Configuration;
    using System.Xml;
    using Mars.PrivoTia.Config;

    /// <summary>
    /// Module configuration: the module class and its services.
    /// </summary>
    public class ModuleConfig : NamedConfigurationElement
    {
        [ConfigurationProperty(Constants.Config_Type, DefaultValue = Constants.DefaultModuleType)]
        public string TypeName
        {
            get { return (string)this[Constants.Config_Type]; }
        }

        /// <summary>
        /// Read by ModuleConfigCollection before the element, to choose its configuration class.
        /// </summary>
        [ConfigurationProperty(Constants.Config_DataType, DefaultValue = Constants.DefaultModuleDataType)]
        public string DataTypeName
        {
            get { return (string)this[Constants.Config_DataType]; }
        }

        public Type Type
        {
            // The true argument makes a type that cannot be loaded throw instead of giving null,
            // unlike NameTypeConfigElement.Type.
            get { return Type.GetType(this.TypeName, true); }
        }

        [ConfigurationProperty(Constants.Config_Services)]
        [ConfigurationCollection(typeof(ServiceConfig), AddItemName = Constants.Config_Service)]
        public NamedElementCollection<ServiceConfig> Services
        {
            get { return (NamedElementCollection<ServiceConfig>)this[Constants.Config_Services]; }
        }

        public void DeserializeElement(XmlReader reader)
        {
            // False means the whole element is read, not only its key.
            base.DeserializeElement(reader, false);
        }
    }
}
