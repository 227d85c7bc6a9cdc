using System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Raised for a value that is no valid BCD number or cannot be converted.
    /// </summary>
    public class EBcdException : Exception
    {
        public EBcdException(string Msg) : base(Msg)
        {
        }
    }
}
