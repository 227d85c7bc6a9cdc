/*
 * Exception type for diff code that passes its message straight to the base exception.
 */
using System;

namespace com.quavavio.diff
{
  public class DiffException : java.lang.Exception
  {
    public DiffException(string msg)
      : base(msg)
    {
      return;
    }
  }
}
