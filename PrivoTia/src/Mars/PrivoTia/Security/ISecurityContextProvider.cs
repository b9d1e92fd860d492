/*
 * Contract that raises an Authenticated event and builds a ClaimSet for a PrivoTiaIdentity.
 */
using System;
using Mars.PrivoTia.Security.Claims;

namespace Mars.PrivoTia.Security
{
    public interface ISecurityContextProvider
    {
        event EventHandler<AuthenticateNotifyEventArgs> Authenticated;

        ClaimSet GetIdentityClaimSet(PrivoTiaIdentity identity);
    }
}
