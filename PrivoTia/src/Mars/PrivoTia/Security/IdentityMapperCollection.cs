/*
 * Holds identity mappers copied from a list and finds one by exact, case-sensitive name, returning
 * the first match or null.
 */
using System.Collections.Generic;
namespace Mars.PrivoTia.Security
{
    public class IdentityMapperCollection
    {
        private List<IIdentityMapper> _List = new List<IIdentityMapper>();
        public IdentityMapperCollection(IList<IIdentityMapper> list)
        {
            foreach(IIdentityMapper item in list)
            {
                _List.Add(item);
            }
        }

        public IIdentityMapper GetMapper(string mapperName)
        {
            foreach(IIdentityMapper mapper in _List)
            {
                // String == is an ordinal comparison, so "Default" and "default" differ. A null
                // name matches only a mapper whose Name is null.
                if (mapper.Name == mapperName)
                {
                    return mapper;
                }
            }
            return null;
        }
    }
}
