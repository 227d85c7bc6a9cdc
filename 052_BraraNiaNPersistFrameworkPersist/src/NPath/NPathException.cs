using System;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{
    /// <summary>
    /// Raised for NPath syntax errors, such as a from clause that names no class or more than one.
    /// </summary>
    public class NPathException : Exception
    {

        public NPathException(string message) : base(message)
        {
        }

        public NPathException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

}
