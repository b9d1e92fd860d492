/*
 * Registers each provider in the System.Web membership provider collection with the builder
 * context as a MembershipProvider extension. Each provider is keyed by its own name, so it can
 * later be found under that name.
 */
using System.Web.Security;

using PrivoTia.ObjectBuilder;

namespace PrivoTia.Security
{
    public class MembershipProvidersAuthenticationExtension
        :
        AuthenticationExtension
    {
        public override void AddBuilderContext(BuilderContext builderContext)
        {
            foreach (MembershipProvider item in Membership.Providers)
            {
                builderContext.AddExtension<MembershipProvider>(item.Name, item);
            }
        }
    }
}
