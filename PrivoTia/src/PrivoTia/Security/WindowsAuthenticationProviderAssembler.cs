/*
 * Builds a WindowsAuthenticationProvider from its configuration, turning the comma-separated Group
 * setting into an array of group names.
 */
using System;
using System.Configuration;
using System.Collections.Generic;

using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    public class WindowsAuthenticationProviderAssembler : AuthenticationProviderAssembler
    {
        public override IAuthenticationProvider Assemble(IBuilderContext context, AuthenticationProviderConfig objectConfiguration)
        {
            WindowsAuthenticationProviderConfig config = objectConfiguration as WindowsAuthenticationProviderConfig;
            // Any other AuthenticationProviderConfig subtype is rejected with
            // ConfigurationErrorsException.
            if (config == null)
                throw new ConfigurationErrorsException();

            List<string> groups = new List<string>();
            // Each piece is trimmed and empty pieces are kept: " Admins, Ops ,,X" gives "Admins",
            // "Ops", "" and "X".
            foreach (var gText in config.Group.Split(','))
            {
                groups.Add(gText.Trim());
            }

            return new WindowsAuthenticationProvider(groups.ToArray());
        }
    }
}
