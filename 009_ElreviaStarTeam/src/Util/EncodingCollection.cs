namespace Elrevia.StarTeam.Util {
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Xml.Serialization;

    using com.elrevia.starteam.util;
    using java.util;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// A collection of Encoding objects.
    /// </summary>
    public class EncodingCollection: ArrayAdapter, Elrevia.StarTeam.Util.JSharp.IWrapper
    {
        /// <summary>
        /// Create a new container with no members.
        /// </summary>
        public EncodingCollection(): base()
        {
        }

        /// <summary>
        /// Create a new collection that wraps the given java array.
        /// A null array leaves the collection empty.
        /// </summary>
        public EncodingCollection(com.elrevia.starteam.util.Encoding[] impl): base()
        {
            // A null array keeps the shared empty array, so Count is 0 instead of a failure on
            // m_impl.Length.
            if ((impl != null)) {
                m_impl = impl;
            }
        }

        /// <summary>
        /// Create a new collection that contains the elements of
        /// the given user collection.
        /// </summary>
        /// <param name="collection">
        /// the collection to copy the elements from.
        /// </param>
        public EncodingCollection(EncodingCollection collection): base((System.Collections.IEnumerable) collection)
        {
        }

        /// <summary>
        /// Create a new collection that contains the elements of the
        /// given array.
        /// </summary>
        /// <param name="array">
        /// array to copy from.
        /// </param>
        public EncodingCollection(Encoding[] array): base((System.Collections.IEnumerable) array)
        {
        }

        /// <returns>
        /// A new user Collection wrapping the given java array or
        /// null if impl is null.
        /// </returns>
        /// <summary>
        /// Create a new user collection, given a java array of encodings.
        /// </summary>
        /// <param name="impl">
        /// the java array to wrap. May be null.
        /// </param>
        public static EncodingCollection Wrap(com.elrevia.starteam.util.Encoding[] impl)
        {
            // Null stays null, so callers of the Encoding list properties must check for null as
            // well as for zero elements.
            if ((impl != null)) {
                return new EncodingCollection(impl);
            }
            return null;
        }

        protected override int _GetImplElementCount()
        {
            // Count of the Java array the collection was built from; the base class works from
            // this until the collection is changed.
            return m_impl.Length;
        }

        protected override System.Object _GetImplElementAt(int i)
        {
            // A new wrapper is made on each access, so two reads of one index give different
            // wrapper objects that still compare equal.
            return Encoding.Wrap(m_impl[i]);
        }

        protected override System.Object _GetValidElement(System.Object obj)
        {
            // Every element added or set must be an Encoding; anything else fails on this cast.
            return ((Encoding) obj);
        }

        /// <returns>
        /// The java object wrapped by this user object.
        /// </returns>
        /// <summary>
        /// internal method to return the wrapped java object:If current objec
        /// was created with a native array and it was not modified, the native
        /// array is returned. Otherwise, it returns a native array built from
        /// the elements in this collection.
        /// </summary>
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap()
        {
            // Goes through the implicit operator below, so an edited collection is rebuilt into a
            // new Java array before being handed over.
            return (com.elrevia.starteam.util.Encoding[]) this;
        }

        public static implicit operator com.elrevia.starteam.util.Encoding[](EncodingCollection arg)
        {
            // The Java array is only rebuilt after a change, and Modified is cleared afterwards,
            // so repeated conversions of an unchanged collection return the same array.
            if (arg.Modified) {
                // The rebuilt array is stored back into the collection; for three elements it has
                // length 3, filled in list order.
                arg.m_impl = new com.elrevia.starteam.util.Encoding[((int) (arg).Count)];
                for (int i = 0; (i < arg.Count); i++) arg.m_impl[i] = ((com.elrevia.starteam.util.Encoding) arg[i]);
                arg.Modified = false;
            }
            return arg.m_impl;
        }

        public static implicit operator Encoding[](EncodingCollection arg)
        {
            // Always a new array, so changing it does not affect this collection.
            Encoding[] encodings = new Encoding[((int) (arg).Count)];
            arg.CopyTo(encodings, 0);
            return encodings;
        }

        /// <param name="array">
        /// the array in which to copy the elements of this list into.
        /// </param>
        /// <param name="index">
        /// the position within the array to start placing elements from
        /// this list.
        /// </param>
        /// <summary>
        /// Copy all elements of this list into the given array starting
        /// at the given index.
        ///
        /// </summary>
        new public void CopyTo(Encoding[] array, int index)
        {
            {
                // Goes through the non-generic interface so the base class copy runs and not this
                // method again.
                ICollection _tmp0 =  (ICollection) this;
                _tmp0.CopyTo(array, index);
            }
        }

        /// <summary>
        /// Return the Encoding element at the given index.
        /// </summary>
        public new Encoding this[int index]
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get {
                // The cast fails if the base class holds something other than an Encoding.
                return (Encoding) GetAt(index);
            }
            [System.Diagnostics.DebuggerStepThrough()]
            set {
                SetAt(index, value);
            }
        }

        /// <summary>
        /// Add the supplied element to the back of this collection.
        ///
        /// @shortdesc Append an element.
        /// </summary>
        public new int Add(Encoding value)
        {
            {
                // Calls the base list through IList so the base class's handling of additions
                // runs; the base class keeps the change flag used by the implicit operator above.
                IList _tmp0 =  (IList) this;
                return _tmp0.Add(value);
            }
        }

        /// <summary>
        /// Return true of the supplied element is in this Collection.
        /// Elements are tested using equals.
        /// </summary>
        public new bool Contains(Encoding value)
        {
            {
                // Matching uses Encoding.Equals, which compares the wrapped Java objects, so a
                // separately made wrapper for the same encoding is found.
                IList _tmp0 =  (IList) this;
                return _tmp0.Contains(value);
            }
        }

        /// <summary>
        /// Return the index of the particular element, or -1 if the
        /// element is not in this object.
        /// </summary>
        public new int IndexOf(Encoding value)
        {
            {
                // Uses the same Equals-based match as Contains; -1 means no element matched.
                IList _tmp0 =  (IList) this;
                return _tmp0.IndexOf(value);
            }
        }

        /// <summary>
        /// Insert the supplied element into the collection at the given index.
        /// </summary>
        public new void Insert(int index, Encoding value)
        {
            {
                IList _tmp0 =  (IList) this;
                // Goes through the base list so the insertion is recorded like any other change.
                _tmp0.Insert(index, value);
            }
        }

        /// <summary>
        /// Remove the supplied element from this object, if it is present.
        /// </summary>
        public new void Remove(Encoding value)
        {
            {
                IList _tmp0 =  (IList) this;
                // Removes the first element that compares equal; nothing happens if none does.
                _tmp0.Remove(value);
            }
        }

        /// <returns>
        /// This user object.
        /// </returns>
        /// <summary>
        /// Append the given collection to this one.
        /// </summary>
        public new EncodingCollection Append(EncodingCollection collection)
        {
            // Returns this so calls can be chained.
            base.Append(collection);
            return this;
        }

        /// <returns>
        /// This user object.
        /// </returns>
        /// <summary>
        /// Append the given array to this one.
        /// </summary>
        public new EncodingCollection Append(Encoding[] array)
        {
            base.Append(array);
            return this;
        }

        /// <returns>
        /// this user object.
        /// </returns>
        /// <summary>
        /// Sort the elements of this Collection.
        /// </summary>
        public new EncodingCollection Sort(IComparer comparer)
        {
            // Sorts in place and returns this for chaining.
            base.Sort(comparer);
            return this;
        }

        /// <returns>
        /// This user object.
        /// </returns>
        /// <summary>
        /// Reverse the order of the elements in this user Collection.
        /// </summary>
        public new EncodingCollection Reverse()
        {
            base.Reverse();
            return this;
        }

        /// <summary>
        /// Find a encoding by its unique name.
        /// </summary>
        /// <param name="name">
        /// the name of the encoding.
        /// </param>
        /// <param name="bIgnoreCase">
        /// true to ignore case while comparing, false otherwise.
        /// </param>
        /// <returns>
        /// null if the encoding is not found.
        /// </returns>
        public Encoding FindByName(String name, bool bIgnoreCase)
        {
            	// Linear scan that returns the first match, so with duplicate names the earliest
            	// element wins.
            	foreach(Encoding enc in this) 
	{
		// String.Compare treats two nulls as equal, so a null name matches an element whose Name
		// is null.
		if (String.Compare(enc.Name, name, bIgnoreCase) == 0)
			return enc;
	}
	return null;
        }

        /// <summary>
        /// Find a encoding by its unique name. Same as calling 'FindByName(name, false)'.
        /// </summary>
        /// <param name="name">
        /// the name of the encoding.
        /// </param>
        public Encoding this[String name]
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get {
                // Case-sensitive lookup; returns null when no element has the name.
                return FindByName(name, false);
            }
        }

        /// <summary>
        /// Sort encodings by the encoding's name using the 'compare' function.
        /// </summary>
        /// <param name="bIgnoreCase">
        /// true to ignore case while comparing names.
        /// </param>
        /// <returns>
        /// This user object, sorted by name.
        /// </returns>
        public EncodingCollection SortByName(Boolean bIgnoreCase)
        {
            // Sorts in place through the base Sort, which also counts as a change.
            Sort(new EncodingCollection.CompareByName(bIgnoreCase));
            return this;
        }

        /// <summary>
        /// One shared zero-length array for all empty collections; it has no elements to change, so
        /// sharing it is harmless.
        /// </summary>
        private static com.elrevia.starteam.util.Encoding[] EMPTY = new com.elrevia.starteam.util.Encoding[0];

        private com.elrevia.starteam.util.Encoding[] m_impl = EMPTY;

        /// <summary>
        /// Compares two encodings based on the name, using the 'compare' function
        ///
        /// </summary>
        private class CompareByName: System.Collections.IComparer
        {
            public CompareByName(Boolean bIgnoreCase)
            {
                m_bIgnoreCase = bIgnoreCase;
            }

            /// <summary>
            /// Both arguments must be Encoding; String.Compare orders a null name before any other
            /// name.
            /// </summary>
            public int Compare(Object x, Object y)
            {
                String xName = ((Encoding) x).Name;
                String yName = ((Encoding) y).Name;
                return String.Compare(xName, yName, m_bIgnoreCase);
            }

            private Boolean m_bIgnoreCase = false;

        }
    }
}
