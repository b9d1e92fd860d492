/*
 * Wraps a WindowsIdentity as a Credential whose Type is a fixed identifier string and whose Name
 * comes from the identity.
 */
using System;


using System.Security.Principal;

namespace PrivoTia.Security
{
    public sealed class WindowsCredential : Credential
    {
        private WindowsIdentity _Identity;

        public WindowsCredential(WindowsIdentity identity)
        {
            _Identity = identity;
        }


        public override string Type
        {
            get { return "http://privotia.codeplex.com/security/2010/credentialtype/windows"; }
        }

        public override string Name
        {
            // The name is read from the wrapped identity on each call; a null identity from the
            // constructor makes this throw.
            get { return _Identity.Name; }
        }

        public WindowsIdentity Identity
        {
            get { return _Identity; }
        }
    }
}
