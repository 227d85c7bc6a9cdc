/*
 * Defines an exception derived from EcoException whose constructors each pass their arguments
 * straight to the matching base constructor. Its static constructor first makes the BoldPMappers
 * unit class run its own static initialization.
 */
using Eco.Exceptions;
namespace Eco.Internal {
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.Remoting;
	using Elrevia.Delphi;
	using Eco.Internal.Units ;

	[TUnitNameAttribute("Elrevia.Eco.Internal.BoldPMappers")]
	public class EBoldDbTypeMissing : EcoException {
		static EBoldDbTypeMissing() {
			// Runs BoldPMappers' static constructor before this type is first used, so that unit's
			// static state is set up by then.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldPMappers).TypeHandle);
		}

		protected internal EBoldDbTypeMissing(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
		}
		public EBoldDbTypeMissing(String msg) : base(msg) {
		}
		[TIdentifierAttribute("CreateFmt")]
		public EBoldDbTypeMissing([In]String msg, Object[] args, [In, DefaultParameterValue(EcoExceptionFlags.aftNone)] EcoExceptionFlags flags) : base(msg,args,flags) {
		}
		public EBoldDbTypeMissing() {
		}
		public EBoldDbTypeMissing(String message, Exception inner) : base(message, inner) {
		}
	}
}
