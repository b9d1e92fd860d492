namespace PrivoTia.Config
{
	using System;
	using System.Configuration;
	using System.Xml;

	/// <summary>
	/// Module configuration collection
	/// </summary>
	public class ModuleConfigCollection : ConfigurationElementCollection
	{
        /// <summary>
        /// Used both as the add element name and in OnDeserializeUnrecognizedElement. Changing it
        /// changes the element name in configuration files.
        /// </summary>
        private const string STR_ElementTag = "module";

        /// <summary>
        /// Initializes a new instance of <see cref="ModuleConfigCollection" />
        /// </summary>
        public ModuleConfigCollection()
        {
            this.AddElementName = STR_ElementTag;
        }

        /// <summary>
        /// Create new element
        /// </summary>
        /// <returns></returns>
		protected override ConfigurationElement CreateNewElement()
		{
			return new ModuleConfig();
		}

        /// <summary>
        /// Gets the element key
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
		protected override object GetElementKey(ConfigurationElement element)
		{
            // Modules are identified by their Name.
            return ((ModuleConfig)element).Name;
		}

        /// <summary>
        /// Deseralize an unregconzied element
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="reader"></param>
        /// <returns></returns>
        protected override bool OnDeserializeUnrecognizedElement(string elementName, XmlReader reader)
        {
            // Checked before the base handling so each module element can be created as the type
            // named in its dataType attribute.
            if (STR_ElementTag == elementName )
            {
                ModuleConfig subConfig = this.Deserialize(reader);
                base.BaseAdd(subConfig);
                return true;
            }
            return base.OnDeserializeUnrecognizedElement(elementName, reader);
        }



        private ModuleConfig Deserialize(XmlReader reader)
        {
            // The reader must be positioned on the module element. It is returned there after the
            // attributes are scanned, so DeserializeElement still sees them.
            Type type = RetrieveConfigurationElementType(reader);

            // if type is null, then it means that we will allow the type to be optional. in this case,
            // we allow default configuration types.
            if (type == null)
            {
                type = typeof(ModuleConfig);
            }

            // The named type must derive from ModuleConfig and have a public parameterless
            // constructor. Otherwise the cast or CreateInstance throws.
            ModuleConfig element = (ModuleConfig)Activator.CreateInstance(type);
            element.DeserializeElement(reader);
            return element;
        }

        private Type RetrieveConfigurationElementType(XmlReader reader)
        {
            const string typeAttributeName = "dataType";
            Type type = null;

            // If the nodes has attributes, they're processed.
            if (reader.AttributeCount > 0)
            {
                bool readValue = reader.MoveToFirstAttribute();

                // As long as attributes can be read, they're processed.
                while (readValue)
                {
                    if (reader.Name == typeAttributeName)
                    {
                        // Type.GetType needs an assembly-qualified name unless the type is in the
                        // calling assembly or mscorlib. A name that cannot be resolved throws
                        // instead of falling back to ModuleConfig.
                        type = Type.GetType(reader.Value);

                        if (type != null)
                        {
                            break;
                        }
                        else
                        {
                            throw new ConfigurationErrorsException(
                                String.Format("Invalid config type : {0}", reader.ReadOuterXml()));
                        }


                    }


                    // The reader moves to the next attribute.
                    readValue = reader.MoveToNextAttribute();
                }


                // The reader goes back to the element node.
                reader.MoveToElement();
            }

            return type;
        }



	}
}
