using System;
using System.Collections;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
namespace Elrevia.StarTeam {
    
    /// <summary>
    /// A typed list over ArrayAdapter that keeps the Java array it came from and rebuilds that
    /// array only after the list has been modified.
    /// </summary>
    public class MergePointCollection : ArrayAdapter, IWrapper {
        
        /// <summary>
        /// One shared zero-length array stands in for "no elements", so m_impl is never null and
        /// its Length can always be read.
        /// </summary>
        private static com.quavavio.starteam.MergePoint[] EMPTY = new com.quavavio.starteam.MergePoint[0];
        private com.quavavio.starteam.MergePoint[] m_impl = EMPTY;
        
        public MergePointCollection() : 
                base() {
        }
        
        public MergePointCollection(com.quavavio.starteam.MergePoint[] impl) {
            // A null array leaves m_impl as the empty array, giving an empty collection rather
            // than a null reference.
            if ((null != impl)) {
                m_impl = impl;
            }
        }
        
        public MergePointCollection(MergePointCollection collection) : 
                base((IEnumerable)collection) {
        }
        
        public MergePointCollection(MergePoint[] array) : 
                base((IEnumerable)array) {
        }
        
        /// <summary>Wraps an instance of the underlying SDK Java implementation.</summary>
        /// <param name="impl">The SDK Java implementation to wrap.</param>
        /// <returns>A C# facade object wrapping the underlying implementation.</returns>
        public static MergePointCollection Wrap(com.quavavio.starteam.MergePoint[] impl) {
            // Unlike the constructor, Wrap turns a null array into a null collection, not an empty
            // one.
            return ((null == impl) ? null : new MergePointCollection(impl));
        }
        
        protected override int _GetImplElementCount() {
            return m_impl.Length;
        }
        
        protected override object _GetImplElementAt(int i) {
            // Elements are wrapped on demand, so a null entry in the Java array reads as a null
            // MergePoint.
            return MergePoint.Wrap(m_impl[i]);
        }
        
        protected override object _GetValidElement(object obj) {
            // The cast rejects any element that is not a MergePoint with an InvalidCastException.
            return ((MergePoint)obj);
        }
        
        object IWrapper.Unwrap() {
            return ((com.quavavio.starteam.MergePoint[])this);
        }
        
        public static implicit operator com.quavavio.starteam.MergePoint[](MergePointCollection arg) {
            // The cached Java array is reused while Modified is false; after any change it is
            // rebuilt from the current list.
            if ((true == arg.Modified)) {
            	// The count goes through uint and a checked cast so that a negative count fails
            	// with OverflowException.
            	uint cnt = (uint)arg.Count;
                arg.m_impl = new com.quavavio.starteam.MergePoint[checked((int)cnt)];
                for (int i = 0; (i < arg.Count); i++) {
                    arg.m_impl[i] = (com.quavavio.starteam.MergePoint)arg[i];
                }
                // Clearing Modified lets later conversions return the same array without
                // rebuilding it.
                arg.Modified = false;
            }
            // The returned array is the collection's own cache, so changes to it show through
            // until the next rebuild.
            return arg.m_impl;
        }
        
        /// <summary>
        /// This conversion always returns a new array, so changing it does not affect the
        /// collection.
        /// </summary>
        public static implicit operator MergePoint[](MergePointCollection arg) {
            uint cnt = (uint)arg.Count;
            MergePoint[] array = new MergePoint[checked((int)cnt)];
            arg.CopyTo(array, 0);
            return array;
        }
        
        /// <summary>
        /// Copies the items of this collection to a specified array beginning at a specified index.
        /// </summary>
        public void CopyTo(MergePoint[] array, int index) {
            ((ICollection)this).CopyTo(array, index);
        }
        
        /// <summary>
        /// Gets or sets the item at a specified index.
        /// </summary>
        public MergePoint this[int index] {
            get {
                return ((MergePoint)base.GetAt(index));
            }
            set {
                base.SetAt(index, value);
            }
        }
        
        /// <summary>
        /// Adds an item to this collection.
        /// </summary>
        public int Add(MergePoint value) {
            return ((IList)this).Add(value);
        }
        
        /// <summary>
        /// Determines if this collection contains a specific item.
        /// </summary>
        public bool Contains(MergePoint value) {
            return ((IList)this).Contains(value);
        }
        
        /// <summary>
        /// Returns the index of the first occurrence of a specified item in this collection.
        /// </summary>
        public int IndexOf(MergePoint value) {
            return ((IList)this).IndexOf(value);
        }
        
        /// <summary>
        /// Inserts an item into this collection at a specified index.
        /// </summary>
        public void Insert(int index, MergePoint value) {
            ((IList)this).Insert(index, value);
        }
        
        /// <summary>
        /// Removes the first occurrence of a specific object from this collection.
        /// </summary>
        public void Remove(MergePoint value) {
            ((IList)this).Remove(value);
        }
        
        /// <summary>
        /// Append, Sort and Reverse return this so calls can be chained.
        /// </summary>
        public MergePointCollection Append(MergePointCollection collection) {
            base.Append(collection);
            return this;
        }
        
        public MergePointCollection Append(MergePoint[] array) {
            base.Append(array);
            return this;
        }
        
        public MergePointCollection Sort(IComparer comparer) {
            base.Sort(comparer);
            return this;
        }
        
        public MergePointCollection Reverse() {
            base.Reverse();
            return this;
        }
    }
}
