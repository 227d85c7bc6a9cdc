/*
 * Keeps a one-to-many map from an int key to a set of int values, where each inner Hashtable uses
 * the value as both its key and its entry.
 */
using System.Collections;

namespace Elrevia.Together.EcoDiagram.Util
{
  public class DependenciesStorage : IDependenciesStorage
  {
    Hashtable _refs = new Hashtable();

    #region IDependenciesStorage Members

    public void Put(int key, int val)
    {
      if (!(_refs[key] is Hashtable))
      {
        _refs[key] = new Hashtable();
      }
      Hashtable values = (Hashtable)_refs[key];
      // Storing val under itself means that a repeated Put of the same pair changes nothing.
      values[val] = val;
    }

    public void Remove(int key)
    {
      _refs.Remove(key);
    }

    public void Remove(int key, int val)
    {
      if (_refs[key] is Hashtable)
      {
        Hashtable values = (Hashtable)_refs[key];
        values.Remove(val);
        if (values.Keys.Count == 0)
        {
          _refs.Remove(key);
        }
      }
    }

    #endregion	
  }
}
