using System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Raised when a data packet cannot be written; ErrorCode is the writer's error number.
    /// </summary>
    public class EDSWriter : Exception
    {
        private readonly int FErrorCode;

        public EDSWriter(string ErrMsg, int Err) : base(ErrMsg)
        {
            FErrorCode = Err;
        }

        public int ErrorCode { get { return FErrorCode; } }
    }
}
