namespace Elrevia.Vcl
{
    /// <summary>
    /// Raised when a BCD result needs more digits than fit.
    /// </summary>
    public class EBcdOverflowException : EBcdException
    {
        public EBcdOverflowException(string Msg) : base(Msg)
        {
        }
    }
}
