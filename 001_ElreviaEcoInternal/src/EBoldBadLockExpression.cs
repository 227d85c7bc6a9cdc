/*
 * An EcoException subclass that adds no state and only forwards each constructor to the base,
 * while its static constructor first triggers the static initialization of
 * Units.BoldRegionDefinitionParser.
 */
using Eco.Exceptions;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Elrevia.Delphi;

namespace Eco.Internal
{
    [TUnitNameAttribute("Elrevia.Eco.Internal.BoldRegionDefinitionParser")]
    public class EBoldBadLockExpression : EcoException
    {
        static EBoldBadLockExpression()
        {
            // RunClassConstructor runs that type's static constructor at most once, so later calls
            // have no effect.
            RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldRegionDefinitionParser).TypeHandle);
        }

        /// <summary>
        /// Serialization constructor, used when the exception is rebuilt from SerializationInfo.
        /// </summary>
        protected internal EBoldBadLockExpression(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        // Constructors
        public EBoldBadLockExpression(string msg)
            : base(msg)
        {
        }

        /// <summary>
        /// The message, args and flags are handed to the matching base constructor without change.
        /// </summary>
        [TIdentifierAttribute("CreateFmt")]
        public EBoldBadLockExpression([In()] string msg, object[] args, [In()][DefaultParameterValueAttribute(default(EcoExceptionFlags))] EcoExceptionFlags flags)
            : base(msg, args, flags)
        {
        }

        public EBoldBadLockExpression()
        {
        }

        /// <summary>
        /// Keeps the causing exception as the inner exception.
        /// </summary>
        public EBoldBadLockExpression(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
