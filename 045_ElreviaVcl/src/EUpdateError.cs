using System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Raised when applying one change to a dataset fails: the context, an error code and the
    /// error that caused it.
    /// </summary>
    public class EUpdateError : EDatabaseError
    {
        private readonly string FContext;
        private readonly int FErrorCode;
        private readonly int FPreviousError;
        private readonly Exception FOriginalException;

        public EUpdateError(string NativeError, string Context, int ErrCode, int PrevError, Exception E) : base(NativeError, E)
        {
            FContext = Context;
            FErrorCode = ErrCode;
            FPreviousError = PrevError;
            FOriginalException = E;
        }

        public string Context { get { return FContext; } }
        public int ErrorCode { get { return FErrorCode; } }
        public int PreviousError { get { return FPreviousError; } }
        public Exception OriginalException { get { return FOriginalException; } }
    }
}
