namespace PrivoTia.ModuleLoader
{
    using System;
    using System.Configuration;
    using Mars.PrivoTia.Config;

    /// <summary>
    /// A component that a service receives through its constructor, registered as an interface.
    /// </summary>
    public class ServiceComponentConfig : NameTypeConfigElement
    {
        [ConfigurationProperty(Constants.Config_Interface)]
        public string InterfaceTypeName
        {
            get { return (string)this[Constants.Config_Interface]; }
        }

        public Type InterfaceType
        {
            get { return Type.GetType(this.InterfaceTypeName, true); }
        }
    }
}
