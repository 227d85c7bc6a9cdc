namespace Elrevia.Vcl
{
    /// <summary>
    /// Raised for a BCD division by zero.
    /// </summary>
    public class EBcdDivByZero : EBcdException
    {
        public EBcdDivByZero(string Msg) : base(Msg)
        {
        }
    }
}
