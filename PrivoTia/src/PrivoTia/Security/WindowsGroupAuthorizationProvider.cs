using System.Security.Principal;
using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    /// <summary>
    /// The authorization provider that reads Windows group from current login identity
    /// </summary>
    [Assembler(typeof(WindowsGroupAuthorizationProviderAssembler))]
    public class WindowsGroupAuthorizationProviderConfig : AuthorizationProviderConfig
    {
    }

    /// <summary>
    /// Assembler for <see cref="WindowsGroupAuthorizationProviderConfig" />
    /// </summary>
    public class WindowsGroupAuthorizationProviderAssembler : IAssembler<IAuthorizationProvider, AuthorizationProviderConfig>
    {
        #region IAssembler<IAuthorizationProvider,AuthorizationProviderConfig> Members

        /// <summary>
        /// Assemble <see cref="IAuthorizationProvider" />
        /// </summary>
        /// <param name="context"></param>
        /// <param name="objectConfiguration"></param>
        /// <returns></returns>
        public IAuthorizationProvider Assemble(ObjectBuilder.IBuilderContext context, AuthorizationProviderConfig objectConfiguration)
        {
            // The configuration carries no settings, so context and objectConfiguration go unused.
            // Every call returns a new provider instance.
            return new WindowsGroupAuthorizationProvider();
        }
        #endregion
    }
}
