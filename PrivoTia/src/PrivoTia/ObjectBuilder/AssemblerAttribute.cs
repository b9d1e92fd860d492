using System;

namespace PrivoTia.ObjectBuilder
{
    /// <summary>
    /// Names the assembler that builds objects from the configuration class it marks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class AssemblerAttribute : Attribute
    {
        private Type _AssemblerType;

        public AssemblerAttribute(Type assemblerType)
        {
            _AssemblerType = assemblerType;
        }

        public Type AssemblerType
        {
            get { return _AssemblerType; }
        }
    }
}
