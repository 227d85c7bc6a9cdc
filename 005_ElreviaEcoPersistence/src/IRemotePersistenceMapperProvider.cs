using System;
using System.Drawing.Design;
using System.ComponentModel.Design;

using Eco.UmlRt;
using Eco.Persistence;
using Eco.Persistence.Connection;

namespace Eco.Persistence {
	using Eco.Persistence.Connection;
	using System;
    /// <summary>
    /// Declares use of a remote persistence mapper.
    /// </summary>
    /// <remarks>
    /// Derive from MarshalByRefObject to achieve out-of-process persistence mapper construction.
    /// </remarks>
    public interface IRemotePersistenceMapperProvider {
        /// <summary>
        /// Receives a hash of the type system as an int and returns a persistence mapper for it.
        /// Any matching of the hash is left to the implementer.
        /// </summary>
        IPersistenceMapper GetPersistenceMapper(int typeSystemHash);
    }

}
