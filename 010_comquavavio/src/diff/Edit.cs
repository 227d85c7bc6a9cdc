/*
 * Holds one changed region between a source and a target as an action code plus start and end
 * positions on each side. The values are fixed at construction and only read back afterwards. Two
 * pairs of accessors turn those bounds into line counts in different ways.
 */
namespace com.quavavio.diff
{
  using System.Runtime.CompilerServices;
  public class Edit
  {
    public const int UNCHANGED = 0;
    public const int INSERT = 1;
    public const int DELETE = 2;
    public const int REPLACE = 3;
    /// <summary>
    /// doClear zeroes every field first, then the arguments overwrite them. No argument is checked
    /// or reordered, so an end below its start is stored as given.
    /// </summary>
    public Edit(int eAction, int nStartSource, int nEndSource, int nStartTarget, int nEndTarget)
    {
      doClear();
      //
      // Create a new class for holding a changed subsection of lines.
      //
      m_eAction = eAction;
      m_nStartSource = nStartSource;
      m_nEndSource = nEndSource;
      m_nStartTarget = nStartTarget;
      m_nEndTarget= nEndTarget;
    }


    //
    // Return a string
    //
    public override string ToString()
    {
      System.Text.StringBuilder result = new System.Text.StringBuilder(100);
      // The prefix is the full type name, an '@' and the hash code in lowercase hex.
      result.Append(GetType().FullName + "@" + GetHashCode().ToString("x") + ": ");
      // UNCHANGED and any unknown action code both print as '?: '.
      if(m_eAction == Edit.INSERT)
        result.Append("insert: ");
      else if(m_eAction == Edit.DELETE)
        result.Append("delete: ");
      else if(m_eAction == Edit.REPLACE)
        result.Append("replace: ");
      else
        result.Append("?: ");

      result.Append("source=[" + m_nStartSource + ", " + m_nEndSource + "]");
      result.Append("; target=[" + m_nStartTarget + ", " + m_nEndTarget + "]");
      return result.ToString();
    }


    public virtual int getAction()
    {
      return m_eAction;
    }

    public virtual int startSource()
    {
      return m_nStartSource;
    }

    public virtual int endSource()
    {
      return m_nEndSource;
    }

    public virtual int startTarget()
    {
      return m_nStartTarget;
    }

    public virtual int endTarget()
    {
      return m_nEndTarget;
    }


    /// <summary>
    /// Treats both bounds as inclusive. For example, start 3 and end 5 give 3 lines. EditListWriter
    /// uses this pair to size and advance past each edit.
    /// </summary>
    public virtual int getSourceChanges()
    {
      return m_nEndSource - m_nStartSource + 1;
    }

    public virtual int getTargetChanges()
    {
      return m_nEndTarget - m_nStartTarget + 1;
    }

    /// <summary>
    /// Treats the end as exclusive. Start 3 and end 5 give 2 here, one fewer than getSourceChanges
    /// returns for the same edit.
    /// </summary>
    public virtual int getNumSourceChanges()
    {
      return m_nEndSource - m_nStartSource;
    }

    public virtual int getNumTargetChanges()
    {
      return m_nEndTarget - m_nStartTarget;
    }



    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private void doClear()
    {
      m_eAction=0;
      m_nStartSource=0;
      m_nEndSource=0;
      m_nStartTarget=0;
      m_nEndTarget=0;
    }

    //
    // Private attributes.
    //
    private int m_eAction;          // Set to UNCHANGED, INSERT, DELETE, REPLACE.

    private int m_nStartSource;     // Start of difference in SOURCE file.
    private int m_nEndSource;       // End of difference in SOURCE file.
    private int m_nStartTarget;		   // start of difference in TARGET file.
    private int m_nEndTarget;	     // end of difference in TARGET file.

  }
}
