/*
 * Declares the base class for identity mappers, their configuration element and factory, and an
 * assembler that builds a SingleIdentityMapper for an entry without reading anything from that
 * entry.
 */
using Mars.PrivoTia.Config;
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    /// <summary>
    /// Base of the identity mappers; the name is the one its configuration gives.
    /// </summary>
    public abstract class IdentityMapper : IIdentityMapper
    {
        private string _Name;

        public abstract UserIdentity GetGlobalIdentity(UserIdentity localIdentity);

        public abstract UserIdentity GetLocalIdentity(UserIdentity globalIdentity);

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
    }

    public class IdentityMapperConfig : NameTypeConfigElement
    {
    }

    public class IdentityMapperFactory : AssemblerBasedObjectFactory<IIdentityMapper, IdentityMapperConfig>
    {
    }

    public class SingleIdentityMapperAssembler : IAssembler<IIdentityMapper, IdentityMapperConfig>
    {
        /// <summary>
        /// The context and the configuration are both ignored, so each call returns a new
        /// SingleIdentityMapper whatever the entry holds.
        /// </summary>
        public IIdentityMapper Assemble(IBuilderContext context, IdentityMapperConfig objectConfiguration)
        {
            return new SingleIdentityMapper();
        }
    }
}
