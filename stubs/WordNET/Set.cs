// Part of the WordNet engine stand-in (see WordNetEngine.cs): the set type its callers enumerate.
using System.Collections.Generic;

namespace LAIR.Collections.Generic
{
    public class Set<T> : HashSet<T>
    {
    }
}
