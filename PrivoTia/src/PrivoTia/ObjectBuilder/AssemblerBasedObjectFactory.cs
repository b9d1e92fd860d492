using System;
using Mars.PrivoTia.Config;

namespace PrivoTia.ObjectBuilder
{
    /// <summary>
    /// Builds objects through the assembler named by [Assembler] on the configuration's runtime
    /// type.
    /// </summary>
    public class AssemblerBasedObjectFactory<TObject, TConfig> where TConfig : NameTypeConfigElement
    {
        /// <summary>
        /// A configuration class without [Assembler] creates its configured type with the public
        /// parameterless constructor.
        /// </summary>
        public TObject Create(IBuilderContext context, TConfig config)
        {
            AssemblerAttribute attribute = Attribute.GetCustomAttribute(config.GetType(), typeof(AssemblerAttribute)) as AssemblerAttribute;
            if (attribute == null)
            {
                return (TObject)Activator.CreateInstance(config.Type);
            }
            IAssembler<TObject, TConfig> assembler = (IAssembler<TObject, TConfig>)Activator.CreateInstance(attribute.AssemblerType);
            return assembler.Assemble(context, config);
        }
    }
}
