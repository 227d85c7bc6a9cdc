namespace Eco.Framework.DefaultImpl
{
    using System;
    using System.Collections;
    using Eco.Internal;

    /// <summary>
    /// A multi end's list of locators, seen as the objects the program holds for them; changes
    /// go to the underlying list (and so link and unlink).
    /// </summary>
    public class FrontendObjectList : IList
    {
        private FrontsidePolicy policy;
        private IList locators;

        public FrontendObjectList(FrontsidePolicy Policy, IList Locators)
        {
            this.policy = Policy;
            this.locators = Locators;
        }

        /// <summary>
        /// Every value stored or searched for is turned into its locator first. Contains, IndexOf
        /// and Remove therefore compare locators, not the program's objects.
        /// </summary>
        private object ToLocator(object value)
        {
            return this.policy.GetLocatorFromFrontendObject(value);
        }

        public object this[int index]
        {
            get
            {
                // Entries must be DefaultFrontsideLocator, or the cast throws.
                return this.policy.GetFrontendObject((DefaultFrontsideLocator)this.locators[index]);
            }
            set
            {
                this.locators[index] = ToLocator(value);
            }
        }

        public int Count
        {
            get
            {
                return this.locators.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this.locators.IsReadOnly;
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return this.locators.IsFixedSize;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return this.locators.SyncRoot;
            }
        }

        public int Add(object value)
        {
            return this.locators.Add(ToLocator(value));
        }

        public void Insert(int index, object value)
        {
            this.locators.Insert(index, ToLocator(value));
        }

        public void Remove(object value)
        {
            this.locators.Remove(ToLocator(value));
        }

        public void RemoveAt(int index)
        {
            // Works by position only, so no conversion is needed.
            this.locators.RemoveAt(index);
        }

        public void Clear()
        {
            this.locators.Clear();
        }

        public bool Contains(object value)
        {
            return this.locators.Contains(ToLocator(value));
        }

        public int IndexOf(object value)
        {
            return this.locators.IndexOf(ToLocator(value));
        }

        public void CopyTo(Array array, int index)
        {
            // Writes the program's objects, not locators, starting at index.
            for (int i = 0; i <= Count - 1; i++)
            {
                array.SetValue(this[i], index + i);
            }
        }

        public IEnumerator GetEnumerator()
        {
            // All objects are made up front into a copy. Enumeration therefore sees the list as it
            // was, and later changes to the locators do not disturb it.
            ArrayList snapshot = new ArrayList(Count);
            for (int i = 0; i <= Count - 1; i++)
            {
                snapshot.Add(this[i]);
            }
            return snapshot.GetEnumerator();
        }
    }
}
