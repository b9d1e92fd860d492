/*
 * IdentityMapperConfig subtype whose Assembler attribute names SingleIdentityMapperAssembler as
 * its assembler.
 */
namespace PrivoTia.Security
{
    [PrivoTia.ObjectBuilder.Assembler(typeof(SingleIdentityMapperAssembler))]
    public class SingleIdentityMapperConfig : IdentityMapperConfig
    {
    }
}
