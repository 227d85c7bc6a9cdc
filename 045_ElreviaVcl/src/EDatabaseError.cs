using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Raised for every dataset and field error (Db unit).
    /// </summary>
    public class EDatabaseError : Exception
    {
        public EDatabaseError(string Msg) : base(Msg)
        {
        }

        public EDatabaseError(string Msg, Exception InnerException) : base(Msg, InnerException)
        {
        }
    }
}
