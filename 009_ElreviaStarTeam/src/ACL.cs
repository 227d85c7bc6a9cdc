/*
 * Presents an array of SDK access entries as a typed, editable list of ACE objects on top of
 * ArrayAdapter. The base reads elements through the count and element-at overrides, and each raw
 * entry is wrapped with ACE.Wrap. Converting back to an AclEntry array rebuilds the raw array from
 * the current elements only when the Modified flag is set. The typed list methods forward to the
 * base's IList and ICollection implementations.
 */
namespace Elrevia.StarTeam {
    using System;
    using System.Collections;
    
    
    /// <summary>
    ///An access control list that defines what users or groups can do to a particular object.
    ///</summary>
    public class ACL : Elrevia.StarTeam.Util.ArrayAdapter, Elrevia.StarTeam.Util.JSharp.IWrapper {
        
        /// <summary>
        /// Starts as the shared empty array, so a new list has zero elements and m_impl is never
        /// null.
        /// </summary>
        private com.quavavio.starteam.AclEntry[] m_impl = EMPTY;
        
        public ACL() {
        }
        
        public ACL(com.quavavio.starteam.AclEntry[] impl) {
            // A null array leaves the list empty, whereas Wrap returns null instead.
            if ((impl != null)) {
                m_impl = impl;
            }
        }
        
        public ACL(ACL collection) : 
                base(collection) {
        }
        
        public ACL(ACE[] array) : 
                base(array) {
        }
        
        public static ACL Wrap(com.quavavio.starteam.AclEntry[] impl) {
            if ((impl != null)) {
                return new ACL(impl);
            }
            else {
                return null;
            }
        }
        
        /// <summary>
        /// The base uses this count together with _GetImplElementAt to read the raw entries.
        /// </summary>
        protected override int _GetImplElementCount() {
            return m_impl.Length;
        }
        
        protected override object _GetImplElementAt(int i) {
            return ACE.Wrap(m_impl[i]);
        }
        
        /// <summary>
        /// The cast throws InvalidCastException for anything that is not an ACE, so only ACE
        /// elements get through.
        /// </summary>
        protected override object _GetValidElement(object obj) {
            return ((ACE)(obj));
        }
        
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap() {
            // Goes through the implicit operator below, so pending edits are written back before
            // the array is handed out.
            return ((com.quavavio.starteam.AclEntry[])(this));
        }
        
        public static implicit operator com.quavavio.starteam.AclEntry[](ACL arg) {
            // Dereferences arg without a null check, so a null ACL throws NullReferenceException
            // here.
            if (arg.Modified) {
                // The size works out to Count: with 3 elements, 3 - 1 + 1 gives an array of 3.
                arg.m_impl = new com.quavavio.starteam.AclEntry[((int)((uint)(arg.Count))) - 1 + 1];
                for (int i = 0; (i < arg.Count); i++) {
                    // Converts each current ACE element back to its SDK entry.
                    arg.m_impl[i] = ((com.quavavio.starteam.AclEntry)(arg[i]));
                }
                // Clearing the flag lets later conversions return the same array until the list is
                // edited again.
                arg.Modified = false;
            }
            return arg.m_impl;
        }
        
        public static implicit operator ACE[](ACL arg) {
            // Returns a fresh copy, so changes to it do not affect the list.
            ACE[] ret = new ACE[((int)((uint)(arg.Count))) - 1 + 1];
            arg.CopyTo(ret, 0);
            return ret;
        }
        
        public void CopyTo(ACE[] array, int index) {
            // Calls through ICollection to reach the base implementation of CopyTo.
            System.Collections.ICollection ths = this;
            ths.CopyTo(array, index);
        }
        
        public ACE this[int index] {
            get {
                return ((ACE)(GetAt(index)));
            }
            set {
                SetAt(index, value);
            }
        }
        
        public int Add(ACE value) {
            System.Collections.IList ths = this;
            return ths.Add(value);
        }
        
        public bool Contains(ACE value) {
            System.Collections.IList ths = this;
            return ths.Contains(value);
        }
        
        public int IndexOf(ACE value) {
            System.Collections.IList ths = this;
            return ths.IndexOf(value);
        }
        
        public void Insert(int index, ACE value) {
            System.Collections.IList ths = this;
            ths.Insert(index, value);
        }
        
        public void Remove(ACE value) {
            System.Collections.IList ths = this;
            ths.Remove(value);
        }
        
        /// <summary>
        /// Returns this so calls can be chained, which also holds for Sort, Reverse and SortByID.
        /// </summary>
        public ACL Append(ACL collection) {
            base.Append(collection);
            return this;
        }
        
        public ACL Append(ACE[] array) {
            base.Append(array);
            return this;
        }
        
        public ACL Sort(System.Collections.IComparer comparer) {
            base.Sort(comparer);
            return this;
        }
        
        public ACL Reverse() {
            base.Reverse();
            return this;
        }
        
        /// <summary>
        /// Scans the list in order and returns the first ACE with a matching ID, or null if none
        /// matches.
        /// </summary>
        public ACE FindByID(int id) {
            foreach (ACE ace in this) {
                if ((ace.ID == id)) {
                    return ace;
                }
            }
            return null;
        }

        private class CompareByID : System.Collections.IComparer {
            
            public int Compare(object x, object y) {
                int idOfx = ((ACE)(x)).ID;
                int idOfy = ((ACE)(y)).ID;
                // Ordering is by the sign of the difference: IDs 2 and 5 give -3, so lower IDs
                // sort first.
                return (idOfx - idOfy);
            }
        }

        public ACL SortByID() {
            Sort(new CompareByID());
            return this;
        }

        private static com.quavavio.starteam.AclEntry[] EMPTY = new com.quavavio.starteam.AclEntry[0];
    }
}
