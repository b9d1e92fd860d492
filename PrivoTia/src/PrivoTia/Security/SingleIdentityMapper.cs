using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    /// <summary>
    /// An identity mapper that does not do anything to mapping.
    /// </summary>
    [AssembleConfig(typeof(SingleIdentityMapperConfig))]
    public class SingleIdentityMapper : IdentityMapper
    {
        /// <summary>
        /// Local and global identities are the same. A new object with equal Id and Name is
        /// returned, and a null argument throws.
        /// </summary>
        public override UserIdentity GetGlobalIdentity(UserIdentity localIdentity)
        {
            return new UserIdentity(localIdentity.Id, localIdentity.Name);
        }

        public override UserIdentity GetLocalIdentity(UserIdentity globalIdentity)
        {
            return new UserIdentity(globalIdentity.Id, globalIdentity.Name);
        }
    }
}
