/*
 * Read-only contract exposing a username and a password as strings.
 */
namespace Mars.PrivoTia.Security
{
    public interface IUsernamePasswordCredential
    {
        string Username { get; }
        string Password { get; }
    }
}
