/*
 * Named and typed config element with a dataType attribute. The attribute's name resolves to a
 * System.Type on demand.
 */
using System.Xml;
using System.Configuration;

namespace Mars.PrivoTia.ObjectBuilder
{
    public class ConfigData:Mars.PrivoTia.Config.NameTypeConfigElement
    {
        /// <param name="reader"></param>
        public void DeserializeElement(XmlReader reader)
        {
            // Passing false reads the element without treating it as a collection key.
            base.DeserializeElement(reader, false);
        }

        /// <summary>
        /// If no dataType is given, the default names ConfigData itself in the Mars.PrivoTia
        /// assembly.
        /// </summary>
        [ConfigurationPropertyAttribute("dataType", DefaultValue = "Mars.PrivoTia.ObjectBuilder.ConfigData, Mars.PrivoTia")]
        public string DataTypeName
        {
            get
            {
                return (string)this["dataType"];
            }
        }
        public System.Type DataType
        {
            get
            {
                // Type.GetType(string) returns null when the name cannot be resolved.
                return System.Type.GetType(this.DataTypeName);
            }
        }
    }
}
