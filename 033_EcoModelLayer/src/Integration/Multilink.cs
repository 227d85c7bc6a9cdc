/*
 * Presents a list of model-layer objects as a list of their wrappers without copying it. Every
 * read converts the stored object to its wrapper through ModelLayerSupport.Convert. Every write
 * converts the wrapper back and casts it to ObjProv before touching the wrapped list, so all
 * changes land in the model. Because Convert caches wrappers, reading the same slot twice normally
 * returns the same wrapper.
 */
namespace Eco.ModelLayer.Integration
{
  using System;
  using System.Collections.Generic;

  using Eco.ObjectRepresentation;


  /// <summary>
  /// Generic implementation of <see cref="IList{T}"/> for multiple link adaptees.
  /// </summary>
  /// <typeparam name="MLO">The target value type as implemented by adaptees.</typeparam>
  /// <typeparam name="MLOImpl">The target value interface implementation type</typeparam>
  /// <typeparam name="ObjProv">The interface being adapted.</typeparam>
  public class Multilink<MLO, MLOImpl, ObjProv> : IList<MLO>
    where MLO : ModelLayerObject
    where MLOImpl : class, MLO    
    where ObjProv : class, IObjectProvider
  {
    private IList<ObjProv> adaptee;

    public Multilink(IList<ObjProv> list)
    {
      adaptee = list;
    }

    #region IList<MLO> Members

    /// <summary>
    /// Lookups, inserts and removals compare the underlying objects, so a wrapper is found by the
    /// object it holds; a wrapper whose object is not an ObjProv is passed on as null.
    /// </summary>
    public int IndexOf(MLO item)
    {
      return adaptee.IndexOf(ModelLayerSupport.Convert(item) as ObjProv);
    }

    public void Insert(int index, MLO item)
    {
      adaptee.Insert(index, ModelLayerSupport.Convert(item) as ObjProv);
    }

    public void RemoveAt(int index)
    {
      adaptee.RemoveAt(index);
    }

    public MLO this[int index]
    {
      get { return ModelLayerSupport.Convert(adaptee[index]) as MLOImpl; }
      set { adaptee[index] = ModelLayerSupport.Convert(value) as ObjProv; }
    }

    #endregion

    #region ICollection<MLO> Members

    public void Add(MLO item)
    {
      adaptee.Add(ModelLayerSupport.Convert(item) as ObjProv);
    }

    public void Clear()
    {
      adaptee.Clear();
    }

    public bool Contains(MLO item)
    {
      return adaptee.Contains(ModelLayerSupport.Convert(item) as ObjProv);
    }

    /// <summary>
    /// Copies the wrapped list into a scratch array as long as arr, starting at arrayIndex, then
    /// converts each slot from arrayIndex to the end of arr. For example, with arr of length 5,
    /// arrayIndex 2 and three items, slots 2 to 4 receive the three wrappers.
    /// </summary>
    public void CopyTo(MLO[] arr, int arrayIndex)
    {
      int len = arr.Length;
      ObjProv[] input = new ObjProv[len];
      adaptee.CopyTo(input, arrayIndex);
      for (int i = arrayIndex; i < len; i++)
        arr[i] = ModelLayerSupport.Convert(input[i]) as MLOImpl;
    }

    public bool Remove(MLO item)
    {
      return adaptee.Remove(ModelLayerSupport.Convert(item) as ObjProv);
    }

    public int Count
    {
      get { return adaptee.Count; }
    }

    public bool IsReadOnly
    {
      get { return adaptee.IsReadOnly; }
    }

    #endregion

    #region IEnumerable members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return new MultiLinkEnumerator(adaptee.GetEnumerator()) as System.Collections.IEnumerator;
    }

    #endregion

    #region IEnumerable<MLO> Members

    public IEnumerator<MLO> GetEnumerator()
    {
      return new MultiLinkEnumerator(adaptee.GetEnumerator());
    }

    #endregion

    /// <summary>
    /// Wraps an enumerator that enumerates over the adaptees to present an <see cref="IEnumerator{MLO}" />.
    /// </summary>
    private class MultiLinkEnumerator : IEnumerator<MLO>
    {
      System.Collections.IEnumerator adaptee;

      public MultiLinkEnumerator(System.Collections.IEnumerator adaptee)
      {
        this.adaptee = adaptee;
      }

      /// <summary>
      /// Converts the wrapped enumerator's element on each read; the generic and non-generic
      /// Current return the same wrapper.
      /// </summary>
      public MLO Current
      {
        get { return ModelLayerSupport.Convert(adaptee.Current as ObjProv) as MLOImpl; }
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        return adaptee.MoveNext();
      }

      object System.Collections.IEnumerator.Current
      {
        get { return ModelLayerSupport.Convert(adaptee.Current as ObjProv); }
      }

      void System.Collections.IEnumerator.Reset()
      {
        adaptee.Reset();
      }

      /// <summary>
      /// Disposes the wrapped enumerator only when it supports IDisposable.
      /// </summary>
      void IDisposable.Dispose()
      {
        if (adaptee is IDisposable)
          (adaptee as IDisposable).Dispose();
      }
    }
  }
}
