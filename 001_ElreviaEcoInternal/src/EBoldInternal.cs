/*
 * Defines an exception type derived from EcoException; every constructor forwards its arguments
 * unchanged to the matching base constructor.
 */
using Eco.Exceptions;
namespace Eco.Internal {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Elrevia.Delphi;

    [TUnitNameAttribute("Elrevia.Eco.Internal.BoldDefs")]
    [Serializable()]
    public class EBoldInternal : EcoException {
        /// <summary>
        /// Runs the BoldDefs class constructor before EBoldInternal is first used.
        /// </summary>
        static EBoldInternal() {
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDefs).TypeHandle);
        }

        /// <summary>
        /// Used when an instance is rebuilt from serialized data.
        /// </summary>
        protected internal EBoldInternal(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        public EBoldInternal(string msg) :
                base(msg) {
        }

        /// <summary>
        /// Flags default to the zero value of EcoExceptionFlags when omitted.
        /// </summary>
        [TIdentifierAttribute("CreateFmt")]
        public EBoldInternal([In] string msg, object[] args, [In] EcoExceptionFlags a = default(EcoExceptionFlags)) :
                base(msg, args, a) {
        }

        public EBoldInternal() :
                base() {
        }

        public EBoldInternal(string message, Exception inner) :
                base(message, inner) {
        }
    }
}
