/*
 * Collects Edit objects in insertion order in a Vector. getChanges hands them out as a newly built
 * array, so changing that array does not change the list.
 */
namespace com.quavavio.diff
{
  using java.util;
  using System.Runtime.CompilerServices;
  public class EditList
  {
    public EditList()
    {
      doClear();
    }
    public virtual void addChange(Edit change)
    {
      m_changes.addElement(change);
    }
    /// <summary>
    /// Copies the edits one by one with a cast, keeping the order in which addChange received them.
    /// </summary>
    public virtual Edit[] getChanges()
    {
      int nLen = m_changes.size();
      Edit[] result = new Edit[nLen];
      for (int ii = 0; ii < nLen; ii++)
        result[ii] = (Edit)m_changes.elementAt(ii);

      return result;
    }
    public virtual int length()
    {
      return (int)m_changes.size();
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    private void doClear()
    {
      m_changes = new Vector();
    }

    //
    // Private attributes.
    //
    private Vector m_changes;
  }
}
