using System.Collections.Generic;

namespace Firefly.Core.Data
{
    /// <summary>
    /// The id of a saved object. Empty is the one id bound to nothing.
    /// </summary>
    public class PersistID
    {
        public static readonly PersistID Empty = new PersistID();
    }
}

namespace Firefly.Core.Variant
{
    /// <summary>
    /// The arguments of a game event, of any type.
    /// </summary>
    public class VariantList : List<object>
    {
    }
}
