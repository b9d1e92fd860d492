/*
 * A configuration element with a required "name" attribute that also serves as its key, so
 * collections of these elements find, compare and refuse duplicate entries by name.
 */
using System.Configuration;

namespace Mars.PrivoTia.Config
{
    /// <summary>
    /// Configuration element keyed by its name.
    /// </summary>
    public class NamedConfigurationElement : ConfigurationElement, IObjectWithName
    {
        private const string STR_Name = "name";

        [ConfigurationProperty(STR_Name, IsKey = true, IsRequired = true)]
        public string Name
        {
            get
            {
                return (string)this[STR_Name];
            }
        }
    }
}
