using System;
using System.Collections;
using Eco.ObjectRepresentation;

namespace Eco.Internal {

  /// <summary>Enumerates an element collection through its count and indexer.</summary>
  public class ElementCollectionEnumerator : IEnumerator {
    private readonly IElementCollection collection;
    private int index = -1;

    public ElementCollectionEnumerator(IElementCollection collection) {
      this.collection = collection;
    }

    public object Current {
      get {
        if ((index < 0) || (index >= collection.Count))
          throw new InvalidOperationException();
        return collection[index];
      }
    }

    /// <summary>
    /// The index stops one past the end, so after the last element MoveNext keeps returning false
    /// and Current keeps throwing.
    /// </summary>
    public bool MoveNext() {
      if (index < collection.Count)
        index++;
      return index < collection.Count;
    }

    public void Reset() {
      index = -1;
    }
  }
}
