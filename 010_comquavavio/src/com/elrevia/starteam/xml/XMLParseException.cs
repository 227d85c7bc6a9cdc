namespace com.elrevia.starteam.xml
{
  /// <summary>
/// <p>Thrown to indicate that an XML document could not be parsed.
///</summary>
///
public class XMLParseException : XMLException {
  /// <summary>
/// <p>Gets the line number where the exception occurred.
///</summary>
///
///<returns>	 The line number where the exception occurred.
///</returns>
///
public virtual int getLineNumber()
{
  return m_nLine;
} //# getLineNumber

  /// <summary>
/// <p>Gets the column offset where the exception occurred.
///</summary>
///
///<returns>	 The offset where the exception occurred.
///</returns>
///
public virtual int getColumnNumber()
{
  return m_nOffset;
} //# getColumnNumber

  /// <summary>
/// <p>This member is for internal purposes only and should not be called
/// directly by application code.
///<p> Constructs a {@link XMLParseException} with the specified exception,
/// line number, and column number.
///</summary>
///
///<param name="e"> The exception that caused this {@link XMLParseException}.
///</param>
///<param name="line"> The line number where the exception occurred.
///</param>
///<param name="offset"> The column offset where the exception occurred.
///
///</param>
internal XMLParseException(java.lang.Exception e, int line, int offset) : base(e)
{
  // Runs after the base constructor has stored the cause; this class's doClear only resets line
  // and offset, so the cause survives.
  doClear();
  m_nLine = line;
  m_nOffset = offset;
} //# Constructor

  #region Implementation details

/// <summary>
/// Both values are stored exactly as passed, with no range check.
/// </summary>
private int m_nLine; // Line number where exception occurred.
private int m_nOffset; // Offset where exception occurred.

// methods
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
private void doClear()
{
  m_nLine = 0;
  m_nOffset = 0;
}

  #endregion
} //# XMLParseException class
} //# namespace
