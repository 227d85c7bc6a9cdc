namespace com.elrevia.starteam.xml
{
  /// <summary>
/// <p>Thrown to indicate an error occurred while creating or parsing an XML
/// document.
///</summary>
///
public class XMLException : java.lang.Exception {
  /// <summary>
/// <p>Gets the message of the exception.
///</summary>
///
///<returns>	 The message string associated with this exception.
///</returns>
///
public override string getMessage()
{
  // The message always comes from the wrapped exception, which the constructor requires to be
  // non-null.
  return m_exception.getMessage();
} //# getMessage

  /// <summary>
/// <p>Gets the exception that was thrown and caused this {@link
/// XMLException}.
///</summary>
///
///<returns>	 The actual {@link Exception} that caused this {@link XMLException}.
///</returns>
///
public virtual java.lang.Throwable getException()
{
  return m_exception;
} //# getException

  /// <summary>
/// <p>This member is for internal purposes only and should not be called
/// directly by application code.
///<p> Constructs an {@link XMLException} with the specified exception. 
///</summary>
///
///<param name="e"> The exception that caused this {@link XMLException}.
///
///</param>
internal XMLException(java.lang.Exception e)
{
  // The cause is required; a null argument is reported through the assertion before the field is
  // set.
  doClear();
  if (e == null)
  {
    com.quavavio.util.Assert.nullArgument("Exception");
  }
  m_exception = e;
} //# Constructor

  #region Implementation details

// private data members
private java.lang.Exception m_exception;

// methods

[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
private void doClear()
{
  m_exception = null;
}

  #endregion
} //# XMLException class
} //# namespace
