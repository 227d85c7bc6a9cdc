namespace Eco.Internal
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using Elrevia.Delphi;

    /// <summary>
    /// An error in an OCL expression: a syntax error, a name or type that cannot be resolved, or a
    /// failure while evaluating. The first format argument of an error raised while parsing or
    /// checking is the character position of the fault in the expression; FixError adds that
    /// position and the expression (OCL) to the message.
    /// </summary>
    [Serializable()]
    [TUnitName("Elrevia.Eco.Internal.BoldOclError")]
    public class EBoldOCLError : EcoException {

        private string fixedMessage;

        /// <summary>The expression the error was found in, set by the OCL service before it re-raises.</summary>
        public string OCL;

        /// <summary>The character position of the fault in the expression, or -1 when unknown.</summary>
        public int Position = -1;

        public ErrorCode Code;

        static EBoldOCLError() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Eco.Internal.Units.BoldOclError).TypeHandle);
        }

        protected internal EBoldOCLError(SerializationInfo info, StreamingContext context) :
                base(info, context) {
        }

        public EBoldOCLError(string msg) :
                base(msg) {
        }

        [TIdentifier("CreateFmt")]
        public EBoldOCLError([In] string msg, object[] args, [In] [DefaultParameterValue(default(ErrorCode))] ErrorCode a) :
                base(msg, args, default(Eco.Exceptions.EcoExceptionFlags)) {
            Code = a;
            if ((args != null) && (args.Length > 0) && (args[0] is IConvertible) && !(args[0] is string)) {
                try {
                    Position = Convert.ToInt32(args[0]);
                }
                catch (Exception) {
                    Position = -1;
                }
            }
        }

        public EBoldOCLError(string msg, object[] args) :
                this(msg, args, ErrorCode.None) {
        }

        public EBoldOCLError() :
                base() {
        }

        public EBoldOCLError(string message, Exception inner) :
                base(message, inner) {
        }

        /// <summary>True for errors that show a fault of the evaluator rather than of the expression.</summary>
        public virtual bool InternalError {
            get { return false; }
        }

        /// <summary>
        /// Adds the expression to the message, once. (The position, when known, leads the message:
        /// the errors are raised with the format "%d: %s".)
        /// </summary>
        public void FixError() {
            if (fixedMessage != null)
                return;
            string text = base.Message;
            if (!string.IsNullOrEmpty(OCL))
                text = text + ": " + OCL;
            fixedMessage = text;
        }

        public override string Message {
            get { return fixedMessage ?? base.Message; }
        }
    }
}
