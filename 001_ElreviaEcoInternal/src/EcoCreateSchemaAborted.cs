/*
 * Defines a serializable exception derived from EcoException whose constructors add no logic,
 * passing message, arguments, flags, inner exception or serialization data straight to the
 * matching base constructors.
 */
using Eco.Exceptions;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Eco.Internal.Units;

namespace Eco.Internal
{
    [Serializable]
    public class EcoCreateSchemaAborted : EcoException
    {
        static EcoCreateSchemaAborted()
        {
            // Forces the static constructor of BoldDefs to run before this class is first used, so
            // whatever it initializes is in place beforehand.
            RuntimeHelpers.RunClassConstructor(typeof(Units.BoldDefs).TypeHandle);
        }

        /// <summary>
        /// Deserialization constructor for the [Serializable] type, restoring state entirely
        /// through the base class.
        /// </summary>
        protected internal EcoCreateSchemaAborted(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public EcoCreateSchemaAborted(string msg) : base(msg)
        {
        }

        /// <summary>
        /// When callers omit the flags, the attribute supplies the default EcoExceptionFlags value.
        /// </summary>
        public EcoCreateSchemaAborted([In] string msg, object[] args, [In, DefaultParameterValue(default(EcoExceptionFlags))]
            EcoExceptionFlags a) : base(msg, args, a)
        {
        }
        
        public EcoCreateSchemaAborted()
        {
        }

        public EcoCreateSchemaAborted(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
