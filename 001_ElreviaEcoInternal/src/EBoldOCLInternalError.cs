/*
 * Defines an OCL exception that always reports itself as internal; every constructor forwards to
 * EBoldOCLError, and a static constructor forces the static initializer of Units.BoldOclError to
 * run first.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elrevia.Delphi;

namespace Eco.Internal
{
    [Serializable]
    [TUnitName("Elrevia.Eco.Internal.BoldOclError")]
    public class EBoldOCLInternalError : EBoldOCLError
    {
        /// <summary>
        /// Overrides the base member so this type always answers true.
        /// </summary>
        public override bool InternalError => true;

        static EBoldOCLInternalError()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclError).TypeHandle);
        }

        /// <summary>
        /// Serialization constructor used when the exception is deserialized.
        /// </summary>
        protected internal EBoldOCLInternalError(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public EBoldOCLInternalError(string msg) : base(msg)
        {
        }

        [TIdentifier("CreateFmt")]
        public EBoldOCLInternalError([In] string msg, object[] args, [In, DefaultParameterValue(default(ErrorCode))] ErrorCode a) : base(msg, args, a)
        {
        }

        public EBoldOCLInternalError()
        {
        }

        public EBoldOCLInternalError(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
