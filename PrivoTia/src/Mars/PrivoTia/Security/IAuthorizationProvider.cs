/*
 * Contract that returns the ClaimObject rights for a user id string.
 */
using Mars.PrivoTia.Security.Claims;

namespace Mars.PrivoTia.Security
{
    public interface IAuthorizationProvider
    {
        ClaimObject[] AuthorizeIdentityRights(string userId);
    }
}
