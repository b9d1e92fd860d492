using System.Configuration;
using System.Xml;

namespace Mars.PrivoTia.Config
{
    /// <summary>
    /// Named element that also names a type.
    /// </summary>
    public class NameTypeConfigElement : NamedConfigurationElement
    {
        private const string STR_Type = "type";

        [ConfigurationProperty(STR_Type)]
        public string TypeName
        {
            get
            {
                return (string)this[STR_Type];
            }
        }

        /// <summary>
        /// Null when the type name cannot be loaded.
        /// </summary>
        public System.Type Type
        {
            get
            {
                return System.Type.GetType(this.TypeName);
            }
        }

        /// <summary>
        /// Lets a collection read an element it created as another class.
        /// </summary>
        public void DeserializeElement(XmlReader reader)
        {
            base.DeserializeElement(reader, false);
        }
    }
}
