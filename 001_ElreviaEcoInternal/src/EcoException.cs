/*
 * Defines a serializable exception type that passes a plain, formatted or wrapped message, or
 * serialization data, to the base Eco.Exceptions.EcoException.
 */
using System;
using Eco.Internal.Units;
using Eco.Internal;
using Elrevia.Delphi;
using Eco.Exceptions;
using System.Runtime.InteropServices;
namespace Eco.Internal {
	using Eco.Exceptions;
	[Serializable]
	[TUnitName("Elrevia.Eco.Internal.BoldDefs")]
	public partial class EcoException : Eco.Exceptions.EcoException {
		/// <summary>
		/// Deserialization constructor for the [Serializable] type; it restores state through the
		/// base constructor.
		/// </summary>
		protected internal EcoException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
				base(info, context) {
		}
		public EcoException(string msg) : 
				base(msg) {
		}
		/// <summary>
		/// The message text comes from BoldUtils.Format applied to msg and args.
		/// </summary>
		[TIdentifier("CreateFmt")]
		public EcoException([In()] string msg, object[] args, [In()][DefaultParameterValue(default(EcoExceptionFlags))]     EcoExceptionFlags a) : 
				base(Eco.Internal.Units.BoldUtils.Format(msg, args)) {
		}
		/// <summary>
		/// Forces the static initializer of BoldDefs to run before this exception type is first
		/// used.
		/// </summary>
		static EcoException() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldDefs).TypeHandle);
		}
		public EcoException() {
		}
		public EcoException(string message, System.Exception inner) : 
				base(message, inner) {
		}
	}
}
