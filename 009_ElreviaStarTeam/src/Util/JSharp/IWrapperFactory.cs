using System;

namespace Elrevia.StarTeam.Util.JSharp {


    /// <summary>
    /// This interface allows the runtime to instantiate arbitrary
    /// .NET objects that wrap the given Java type.  This is necessary
    /// in cases where a wrapping object is required in place of the
    /// type being adapted, and where a one-to-one mapping does not
    /// exist between types and wrappers.
    /// </summary>
    public interface IWrapperFactory {

        /// <summary>
        /// Returns the .NET type that wraps the given Java type.  The
        /// type returned must define a constructor that takes a single
        /// argument of the specified type.
        /// </summary>
        Type GetWrapperForType(Type t);
    }
}
