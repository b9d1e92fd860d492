/*
 * Contract that turns a PrivoTiaIdentity into a token string and a token back into an identity.
 */
namespace Mars.PrivoTia.Security
{
    public interface ITokenProvider
    {
        string GenerateToken(PrivoTiaIdentity identity);
        PrivoTiaIdentity GetIdentitybyToken(string token);
    }
}
