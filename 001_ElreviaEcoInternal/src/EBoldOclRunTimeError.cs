/*
 * Declares a second exception type beside EBoldOCLAbort with the same shape. It derives from
 * EBoldOCLError, keeps no state of its own, and hands every constructor's arguments straight to
 * the base.
 */
namespace Eco.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Elrevia.Delphi;
    
    
    [Serializable()]
    [TUnitName("Elrevia.Eco.Internal.BoldOclError")]
    public class EBoldOclRunTimeError : EBoldOCLError {
        
        static EBoldOclRunTimeError() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclError).TypeHandle);
        }
        
        /// <summary>
        /// Deserialization constructor: because the class is marked Serializable, the runtime calls
        /// this one to rebuild the exception from a SerializationInfo and StreamingContext.
        /// </summary>
        protected internal EBoldOclRunTimeError(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }

        public EBoldOclRunTimeError(string msg) : 
                base(msg) {
        }
        
        [TIdentifier("CreateFmt")]
        public EBoldOclRunTimeError([In] string msg, object[] args, [In] [DefaultParameterValue(default(ErrorCode))] ErrorCode a) : 
                base(msg, args, a) {
        }
        
        public EBoldOclRunTimeError() : 
                base() {
        }

        public EBoldOclRunTimeError(string message, global::System.Exception inner) : 
                base(message, inner) {
        }
    }
}
