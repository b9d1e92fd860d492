/*
 * Authorization provider linked by AssembleConfig to its config class; it returns an empty claim
 * array for any user id.
 */
using System.Security.Principal;
using Mars.PrivoTia.Security.Claims;
namespace Mars.PrivoTia.Security
{
    using PrivoTia.ObjectBuilder;
    using PrivoTia.Security.Claims;
    [AssembleConfig(typeof(WindowsGroupAuthorizationProviderConfig))]
    public class WindowsGroupAuthorizationProvider : AuthorizationProvider
    {
        public override ClaimObject[] AuthorizeIdentityRights (string userId)
        {
            return new ClaimObject[0];
        }
    }
}
