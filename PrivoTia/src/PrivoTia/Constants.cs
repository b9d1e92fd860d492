/*
 * Internal string constants: the element and attribute names read from configuration, and default
 * type names in "Namespace.Type, Assembly" form, which Type.GetType can resolve, for the module,
 * module data, configuration data and service component types.
 */
namespace PrivoTia
{
    class Constants
    {
        public const string Config_Type = "type";
        public const string Config_Name = "name";
        public const string Config_Services = "services";
        public const string Config_Service = "service";
        public const string Config_Modules = "modules";
        public const string Config_Module = "module";
        public const string Config_DataType = "dataType";
        public const string Config_Component = "component";
        public const string Config_Interfaces = "interfaces";
        public const string Config_Interface = "interface";

        public const string DefaultModuleType = "PrivoTia.Module, PrivoTia";
        public const string DefaultModuleDataType = "PrivoTia.Config.ModuleConfig, PrivoTia";
        public const string DefaultConfigType = "PrivoTia.ObjectBuilder.ConfigData, PrivoTia";
        public const string DefaultComponentConfigType = "PrivoTia.ModuleLoader.ServiceComponentConfig, PrivoTia";
    }
}
