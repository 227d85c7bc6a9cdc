/*
 * Defines an exception for region-definition errors whose static constructor first makes the
 * runtime run another type's static initializer.
 */
using System;

namespace Eco.Internal
{
    internal class RegionDefinitionException : Exception
    {
        static RegionDefinitionException()
        {
            // This runs once, before the type's first use, so BoldRegionDefinitionParser's static
            // setup precedes any construction of this exception.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldRegionDefinitionParser).TypeHandle);
        }
        public RegionDefinitionException() : base()
        {
        }

        public RegionDefinitionException(string message) : base(message)
        {
        }

        public RegionDefinitionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
