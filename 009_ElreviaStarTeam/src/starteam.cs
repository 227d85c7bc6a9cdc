using Elrevia.StarTeam;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
using Debug = System.Diagnostics.Debug;
using Boolean = System.Boolean;
using SByte = System.SByte;
using Char = System.Char;
using Int16 = System.Int16;
using Int32 = System.Int32;
using Int64 = System.Int64;
using Byte = System.Byte;
using UInt16 = System.UInt16;
using UInt32 = System.UInt32;
using UInt64 = System.UInt64;
using Single = System.Single;
using Double = System.Double;
using Decimal = System.Decimal;
using String = System.String;
using Convert = System.Convert;

/* StarTeam API .NET 1.1 Wrapper */
namespace Elrevia.StarTeam
{
    using Elrevia.StarTeam.Util.JSharp;
    
    
    /**
     * Exception that is thrown (and potentially sent to any registered <CODE>NotificationListener</CODE>s when a property that does
     * not exist is accessed.
     */
    public class NoSuchPropertyException : System.Exception, IWrapper
    {
        static NoSuchPropertyException()
        {
            // The SDK must be initialized before any wrapped Java object is created or used.
            // Putting the call in the static constructor guarantees it runs once per type, before
            // the first access.
            SDKWrapper.Init();
        }
        
        object IWrapper.Unwrap()
        {
            return m_impl;
        }
        
        /// <summary>
        /// Returns the error message stored in the Exception, and any embedded information.
        /// </summary>
        public override string ToString()
        {
            // Uses the Java Throwable text, which carries the SDK's message and details rather
            // than the .NET exception's own message.
            return ((java.lang.Throwable)m_impl).ToString();
        }
        
        public override bool Equals(object obj)
        {
            NoSuchPropertyException cobj = obj as NoSuchPropertyException;
            // The other exception is converted to its Java object before comparing, so equality
            // follows the wrapped SDK objects rather than .NET reference identity. A null or
            // differently typed argument gives false.
            return cobj != null && (m_impl.Equals((com.quavavio.starteam.NoSuchPropertyException)cobj));
        }
        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }
        
        /// <summary>
        /// Maps a null wrapper to null so that wrapped and unwrapped nulls stay interchangeable.
        /// </summary>
        public static implicit operator com.quavavio.starteam.NoSuchPropertyException (NoSuchPropertyException arg)
        {
            return ((arg == null) ? (null) : (arg.m_impl));
        }
        
        /// <summary>
        /// Holds the wrapped implementation object.
        /// </summary>
        private com.quavavio.starteam.NoSuchPropertyException m_impl = null;
        
        /// <summary>
        /// Constructs a wrapping instance around a given implementation object.
        /// </summary>
        /// <param name="impl">the implementation object</param>
        public NoSuchPropertyException(com.quavavio.starteam.NoSuchPropertyException impl)
        {
            m_impl = impl;
        }
        
        public static NoSuchPropertyException Wrap(com.quavavio.starteam.NoSuchPropertyException impl)
        {
            // Returns null for a null implementation instead of a wrapper around null, whose
            // members would otherwise fail on first use.
            return (impl == null) ? (null) : (new NoSuchPropertyException(impl));
        }
        
        /**
		 * Constructs a <CODE>NoSuchPropertyException</CODE> with a specified message.
		 */
        public NoSuchPropertyException(string message)
        {
            // Each public constructor creates the matching Java exception, so the wrapper is never
            // left holding null on these paths.
            m_impl = new com.quavavio.starteam.NoSuchPropertyException(message);
        }
        
        /**
		 * Constructs a <CODE>NoSuchPropertyException</CODE> with the specified Type and property name.
		 *
		 * @param typeName a type name
		 * @param propertyName a property name
		 */
        public NoSuchPropertyException(string typeName, string propertyName)
        {
            m_impl = new com.quavavio.starteam.NoSuchPropertyException(typeName, propertyName);
        }
        
        /**
		 * Constructs a <CODE>NoSuchPropertyException</CODE> with the specified property ID.  The specified property
		 * ID must be obtainable from the <CODE>Fields</CODE> object stored with the corresponding Type object.
		 *
		 * @param typeName a type name
		 * @param nPropertyID a property id
		 * @see Type
		 * @see Type#getFields
		 * @see Fields
		 */
        public NoSuchPropertyException(string typeName, int nPropertyID)
        {
            m_impl = new com.quavavio.starteam.NoSuchPropertyException(typeName, nPropertyID);
        }
        
        /**
		 * Gets the property ID of the property that couldn't be found.
		 *
         * @return  The ID of the property that couldn't be found.
		 */
        public int PropertyID
        {
            get
            {
                try
                {
                    return m_impl.getPropertyID();
                }
                catch (java.lang.Throwable E)
                {
                     // Java throwables are converted to .NET exceptions here so callers only have
                     // to handle System.Exception types.
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
		 * Gets the name of the property that couldn't be found.  This will return the literal string "Unknown" if the
		 * Exception wasn't created with a property name.
		 *
         * @return  The name of the property that couldn't be found.
		 */
        public string PropertyName
        {
            get
            {
                try
                {
                    return m_impl.getPropertyName();
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
    }
    
    
    /**
 Represents a NotificationEvent.  This class is sent as an argument to every <CODE>NotificationListener</CODE> method.
*
*         <p>
*         A <code>NotificationEvent</code> provides both a context (source, destination, type, etc.) for the event that occurs
*         and an interface to obtain the data that changed.  The specific type of <code>NotificationEvent</code> that is sent
*         to a <code>NotificationListener</code> depends on the type (file, change request, view, etc.) of the object that changed
*         and the type of change (add, delete, purge, etc.) that took place.
*
*         @see NotificationListener
*         @see NotificationPacket
*/
    public class NotificationEventArgs : System.EventArgs, IWrapper
    {
        static NotificationEventArgs()
        {
            SDKWrapper.Init();
        }
        
        public object Unwrap()
        {
            return m_impl;
        }
        
        /// <summary>
        /// Returns a string representation of the wrapped object.
        /// </summary>
        public override string ToString()
        {
            return m_impl.ToString();
        }
        
        public override bool Equals(object obj)
        {
            NotificationEventArgs cobj = obj as NotificationEventArgs;
            // The argument is unwrapped first and compared with the wrapped event's Equals.
            return cobj != null && (m_impl.Equals((com.quavavio.starteam.NotificationEvent)cobj));
        }
        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }
        
        public static implicit operator com.quavavio.starteam.NotificationEvent (NotificationEventArgs arg)
        {
            return ((arg == null) ? (null) : (arg.m_impl));
        }
        
        /// <summary>
        /// Holds the wrapped implementation object.
        /// </summary>
        private com.quavavio.starteam.NotificationEvent m_impl = null;
        
        /// <summary>
        /// Constructs a wrapping instance around a given implementation object.
        /// </summary>
        /// <param name="impl">the implementation object</param>
        internal NotificationEventArgs(com.quavavio.starteam.NotificationEvent impl)
        {
            m_impl = impl;
        }
        
        /**
    Obtains an <code>Item</code> object that contains all of the data that changed.
    *
    *             <p>
    *             The specific type of <code>Item</code> returned is based on the type of event that occurred.  For example, if a change request
    *             was added, deleted, or changed, this method would return a <code>Item</code> object for the change request that changed.  If a
    *             View was added or deleted, this method would return a <code>Item</code> object containing the view that changed.  This
    *             allows your code to obtain the most current version of the data that changed without re-querying the database.  Keep in mind that
    *             if this <code>NotificationEvent</code> describes a <i>purge</i> event, the <code>Item</code> returned by this method has Been
    *             "orphaned" from the database and any attempt to make changes to it will generate an <code>UnsupportedOperationException</code>.
    *
    @return  An <code>Item</code> representing the object that changed.
    @see Item
    */
        public Item Item
        {
            get
            {
                try
                {
                    // A null item from the SDK becomes null here, because Item.Wrap is given the
                    // raw value.
                    return Item.Wrap(m_impl.getItem());
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
    }
    
    
    /**
 * Represents an individual item Stored within a NotificationPacket instance.  All NotificationItems are sent to upstream listeners
 * in the form of NotificationPackets.
 */
    public class NotificationItem : IWrapper
    {
        static NotificationItem()
        {
            SDKWrapper.Init();
        }
        
        object IWrapper.Unwrap()
        {
            return m_impl;
        }
        
        /// <summary>
        /// Returns a string representation of the wrapped object.
        /// </summary>
        public override string ToString()
        {
            return m_impl.ToString();
        }
        
        public override bool Equals(object obj)
        {
            NotificationItem cobj = obj as NotificationItem;
            // Equality follows the wrapped SDK items, and null or foreign arguments give false.
            return cobj != null && (m_impl.Equals((com.quavavio.starteam.NotificationItem)cobj));
        }
        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }
        
        public static implicit operator com.quavavio.starteam.NotificationItem (NotificationItem arg)
        {
            return ((arg == null) ? (null) : (arg.m_impl));
        }
        
        /// <summary>
        /// Holds the wrapped implementation object.
        /// </summary>
        private com.quavavio.starteam.NotificationItem m_impl = null;
        
        /// <summary>
        /// Constructs a wrapping instance around a given implementation object.
        /// </summary>
        /// <param name="impl">the implementation object</param>
        public NotificationItem(com.quavavio.starteam.NotificationItem impl)
        {
            m_impl = impl;
        }
        
        public static NotificationItem Wrap(com.quavavio.starteam.NotificationItem impl)
        {
            return (impl == null) ? (null) : (new NotificationItem(impl));
        }
        
        /**
	 * Gets the type associated with this item.
     *
	 * @return A Types object representing the type of the data that changed.
	 */
        public Type Type
        {
            get
            {
                try
                {
                    return Type.Wrap(m_impl.getType());
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
         * Obtains the <code>View</code> associated with this item.
         *
         * <p>
         * It is important to keep in mind that the <code>View</code> returned by<br>&nbsp;&nbsp;<br><code>getView()</code>
         * represents the <i>configuration</i> of the <code>View</code> that was passed to the<br>&nbsp;&nbsp;<br><code>
         * addNotificationListener()</code> method, and not the <code>View</code> itself.
         *
         * @return  The <code>View</code> that is related to the data in this item.
         */
        public View View
        {
            get
            {
                try
                {
                    return View.Wrap(m_impl.getView());
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Gets the ObjectID of the item that changed.  This is pretty much equivalent to calling getItem().getObjectID() for objects
	 * that have items, but adds much clarity and saves unnecessary wasted CPU for those NotificationItems that are not managing items
	 * such as links and what not.
     *
     * <p>
     * Note that for <i>definition</i> types - objects that contain actual names, paths, descriptions, etc. - ItemObjectID is 0 ZERO.
     * If you're looking for the definition ObjectID, you must get the item itself.
	 *
	 * @return The ObjectID of the item or 0 if the item doesn't have one.
	 */
        public int ItemObjectID
        {
            get
            {
                try
                {
                    // For definition types this is 0, not an error, so 0 must be treated as "no
                    // item object ID" rather than as a valid ID.
                    return m_impl.getItemObjectID();
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Gets the ParentFolderItemID of the item that changed.  This is pretty much equivalent to calling getItem().getParentItemID()
	 * for objects that have items, but adds much clarity and saves unnecessary wasted CPU for those NotificationItems that are not
	 * managing items such as links and what not.
     *
	 * @return The ParentFolderItemID of the item or 0 if the item doesn't have one.
	 */
        public int ParentFolderItemID
        {
            get
            {
                try
                {
                    // 0 means the item has no parent folder item ID.
                    return m_impl.getParentFolderItemID();
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Gets the ItemID of the item that changed.  This is pretty much equivalent to calling getItem().getItemID() for objects
	 * that have items, but adds much clarity and saves unnecessary wasted CPU for those NotificationItems that are not managing items
	 * such as links and what not.
     *
	 * @return The ItemID of the item or 0 if the item doesn't have one.
	 */
        public int ItemID
        {
            get
            {
                try
                {
                    // 0 means the item has no item ID.
                    return m_impl.getItemID();
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
    }
    
    
    /**
 * Represents a simple collection of NotificationItem objects.
 */
    public class NotificationItemCollection : Elrevia.StarTeam.Util.ArrayAdapter, IWrapper
    {
        /// <summary>
        /// Starts as a shared zero-length array, so Count is 0 and element access needs no null
        /// checks for an empty collection.
        /// </summary>
        private com.quavavio.starteam.NotificationItem[] m_impl = EMPTY;
        
        /// <summary>
        /// Initializes a new empty instance of <see cref="NotificationItemCollection"/>.
        /// </summary>
        public NotificationItemCollection()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="NotificationItemCollection"/>, wrapping a specific implementation array.
        /// </summary>
        /// <param name="impl">the implementation array to wrap</param>
        public NotificationItemCollection(com.quavavio.starteam.NotificationItem[] impl)
        {
            // A null input array leaves the shared empty array in place. Constructing from null
            // therefore gives an empty collection, while Wrap returns null for the same input.
            if (impl != null)
            {
                m_impl = impl;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="NotificationItemCollection"/>, copying the elements of the specified collection.
        /// </summary>
        /// <param name="collection">the source collection to copy elements from</param>
        public NotificationItemCollection(NotificationItemCollection collection)
                : base(collection)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of <see cref="NotificationItemCollection"/>, copying the elements of the specified array.
        /// </summary>
        /// <param name="array">the source array to copy elements from</param>
        public NotificationItemCollection(NotificationItem[] array)
                : base(array)
        {
        }
        
        /// <summary>
        /// Creates and returns a <see cref="NotificationItemCollection"/> instance that wraps a specific implementation array.
        /// </summary>
        /// <param name="impl">the implementation array to wrap</param>
        /// <returns>a new <see cref="NotificationItemCollection"/> instance that wraps the specified implementation array</returns>
        public static NotificationItemCollection Wrap(com.quavavio.starteam.NotificationItem[] impl)
        {
            if (impl != null)
            {
                return new NotificationItemCollection(impl);
            }
            return null;
        }
        
        /// <summary>
        /// Gets the length of the implementation array.
        /// </summary>
        /// <returns>the length of the implementation array</returns>
        protected override int _GetImplElementCount()
        {
            return m_impl.Length;
        }
        
        /// <summary>
        /// Gets the element at a specified index from the implementation array.
        /// </summary>
        /// <param name="i">the index of the element to return</param>
        /// <returns>the element at the specified index from the implementation array</returns>
        protected override object _GetImplElementAt(int i)
        {
            // Elements are wrapped on each access, so two reads of the same index return different
            // wrapper objects. They still compare equal because Equals delegates to the wrapped
            // item.
            return NotificationItem.Wrap(m_impl[i]);
        }
        
        protected override object _GetValidElement(object obj)
        {
            // The cast rejects elements of any other type with InvalidCastException before they
            // enter the collection.
            return (NotificationItem)obj;
        }
        
        object IWrapper.Unwrap()
        {
            // Unwraps through the implicit array conversion above, so any pending modifications
            // are flushed into the backing array first.
            return (com.quavavio.starteam.NotificationItem[])this;
        }
        
        public static implicit operator com.quavavio.starteam.NotificationItem[] (NotificationItemCollection arg)
        {
            // The conversion dereferences arg without a null check, so arg must not be null. When
            // the collection has been modified through the adapter, the backing array is rebuilt
            // from the current elements and Modified is cleared. Repeated conversions without
            // further edits then return the same array instance.
            if (arg.Modified)
            {
                // checked makes an out-of-range Count throw OverflowException instead of silently
                // truncating the array size.
                arg.m_impl = new com.quavavio.starteam.NotificationItem[checked((int)arg.Count)];
                for (int c = 0; c < arg.Count; c ++ )
                {
                    // Each element is converted through NotificationItem's implicit operator, so a
                    // null element stays null in the rebuilt array.
                    arg.m_impl[c] = (com.quavavio.starteam.NotificationItem)arg[c];
                }
                arg.Modified = false;
            }
            // The returned array is the collection's own backing array, not a copy. Writing into
            // it changes what later unmodified reads of this collection see.
            return arg.m_impl;
        }
        
        public static implicit operator NotificationItem[] (NotificationItemCollection arg)
        {
            // Unlike the conversion to the implementation array, this always allocates a new
            // wrapper array. Changes to the result do not affect the collection. Like that
            // conversion, it requires arg to be non-null.
            NotificationItem[] array = new NotificationItem[checked((int)arg.Count)];
            arg.CopyTo(array, 0);
            return array;
        }
        
        public void CopyTo(NotificationItem[] array, int index)
        {
            ((System.Collections.ICollection)this).CopyTo(array, index);
        }
        
        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">the index of the element to get or set</param>
        /// <returns>the element at the specified index</returns>
        public NotificationItem this[int index]
        {
            get
            {
                return (NotificationItem)GetAt(index);
            }
            set
            {
                SetAt(index, value);
            }
        }
        
        /// <summary>
        /// Adds the specified element to the collection.
        /// </summary>
        /// <param name="value">the element to add</param>
        /// <returns>the index of the newly added element</returns>
        public int Add(NotificationItem value)
        {
            return ((System.Collections.IList)this).Add(value);
        }

        /// <summary>
        /// Determines whether the collection contains the specified element.
        /// </summary>
        /// <param name="value">the element to check for containment in the collection</param>
        /// <returns>true if the collection contains the specified element; otherwise false</returns>
        public bool Contains(NotificationItem value)
        {
            return ((System.Collections.IList)this).Contains(value);
        }

        /// <summary>
        /// Determines the index of the specified element, or -1 if the collection does not contain it.
        /// </summary>
        /// <param name="value">the element to find the index of</param>
        /// <returns>the index of the specified element, or -1 if the collection does not contain it</returns>
        public int IndexOf(NotificationItem value)
        {
            return ((System.Collections.IList)this).IndexOf(value);
        }

        /// <summary>
        /// Inserts an element at the specified index in the collection.
        /// </summary>
        /// <param name="index">the position to insert the element at</param>
        /// <param name="value">the element to insert</param>
        public void Insert(int index, NotificationItem value)
        {
            ((System.Collections.IList)this).Insert(index, value);
        }

        /// <summary>
        /// Removes the specified element from the collection.
        /// </summary>
        /// <param name="value">the element to remove</param>
        public void Remove(NotificationItem value)
        {
            ((System.Collections.IList)this).Remove(value);
        }
        
        /// <summary>
        /// These hide the base members so that calls can be chained and return the typed
        /// collection; the work itself is done by the base class.
        /// </summary>
        public new NotificationItemCollection Append(NotificationItemCollection collection)
        {
            base.Append(collection);
            return this;
        }
        
        public new NotificationItemCollection Append(NotificationItem[] array)
        {
            base.Append(array);
            return this;
        }
        
        public new NotificationItemCollection Sort(System.Collections.IComparer comparer)
        {
            base.Sort(comparer);
            return this;
        }
        
        public new NotificationItemCollection Reverse()
        {
            base.Reverse();
            return this;
        }
        
        /// <summary>
        /// Shared by every empty instance. Being zero-length, it cannot be changed through element
        /// writes; a rebuilt array replaces it instead.
        /// </summary>
        private static com.quavavio.starteam.NotificationItem[] EMPTY = new com.quavavio.starteam.NotificationItem[0];
    }
    
    
    /**
 * Represents a unique entity in the StarTeam Server's SecLog table.  Conceptually it's just a wrapped value of the
 * ClassID and the ObjectID.  Since StarTeam uses some expression of two integers in several places to address
 * unique objects, this conveniently abstracts the two, forces strong typed behavior, and allows for extension should the
 * 2-value approach become inadequte.
 */
    public class ObjectACLSecLogID : IWrapper
    {
        static ObjectACLSecLogID()
        {
            SDKWrapper.Init();
        }
        
        object IWrapper.Unwrap()
        {
            return m_impl;
        }
        
        /// <summary>
        /// Returns a string representation of the wrapped object.
        /// </summary>
        public override string ToString()
        {
            return m_impl.ToString();
        }
        
        public override bool Equals(object obj)
        {
            ObjectACLSecLogID cobj = obj as ObjectACLSecLogID;
            // Two IDs are equal when their wrapped SDK objects are equal, which compares the
            // ClassID and ObjectID pair as a unit.
            return cobj != null && (m_impl.Equals((com.quavavio.starteam.ObjectACLSecLogID)cobj));
        }
        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }
        
        public static implicit operator com.quavavio.starteam.ObjectACLSecLogID (ObjectACLSecLogID arg)
        {
            return ((arg == null) ? (null) : (arg.m_impl));
        }
        
        /// <summary>
        /// Holds the wrapped implementation object.
        /// </summary>
        private com.quavavio.starteam.ObjectACLSecLogID m_impl = null;
        
        /// <summary>
        /// Constructs a wrapping instance around a given implementation object.
        /// </summary>
        /// <param name="impl">the implementation object</param>
        public ObjectACLSecLogID(com.quavavio.starteam.ObjectACLSecLogID impl)
        {
            m_impl = impl;
        }
        
        public static ObjectACLSecLogID Wrap(com.quavavio.starteam.ObjectACLSecLogID impl)
        {
            return (impl == null) ? (null) : (new ObjectACLSecLogID(impl));
        }
        
        /**
		 * Returns the ClassID portion of this object's ID.
         *
         * @return  An int value containing the ClassID.
		 */
        public int ClassID
        {
            get
            {
                try
                {
                    return m_impl.getClassID();
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
		 * Returns the ObjectID portion of this object's ID.
         *
         * @return  An int value containing the ObjectID.
		 */
        public int ObjectID
        {
            get
            {
                try
                {
                    return m_impl.getObjectID();
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
    }
    
    
    /**
	 * Represents a specific permission in the StarTeam security model.
	 *
     * @see Principal
	 */
    public class Permission : IWrapper
    {
        static Permission()
        {
            SDKWrapper.Init();
        }
        
        object IWrapper.Unwrap()
        {
            return m_impl;
        }
        
        /// <summary>
        /// Returns a string representation of the wrapped object.
        /// </summary>
        public override string ToString()
        {
            return m_impl.ToString();
        }
        
        public override bool Equals(object obj)
        {
            Permission cobj = obj as Permission;
            return cobj != null && (m_impl.Equals((com.quavavio.starteam.Permission)cobj));
        }
        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }
        
        public static implicit operator com.quavavio.starteam.Permission (Permission arg)
        {
            return ((arg == null) ? (null) : (arg.m_impl));
        }
        
        /// <summary>
        /// Holds the wrapped implementation object.
        /// </summary>
        private com.quavavio.starteam.Permission m_impl = null;
        
        /// <summary>
        /// Constructs a wrapping instance around a given implementation object.
        /// </summary>
        /// <param name="impl">the implementation object</param>
        internal Permission(com.quavavio.starteam.Permission impl)
        {
            // Internal, so only this assembly can wrap a Permission. The flag values are static
            // and need no instance.
            m_impl = impl;
        }
        
        /**
	 * Signifies authority to take ownership of an StarTeam object.
	 */
        public static int GENERIC_AQUIRE_OWNERSHIP
        {
            get
            {
                try
                {
                    // Generic permissions occupy the low bits: 1, 2, 16, 32, 64, 128, 256. The
                    // item permissions fill 4, 8 and 512 through 8192 around them, so several can
                    // be combined with bitwise OR into one mask. For example, 16 | 32 = 48 covers
                    // both seeing and modifying an object.
                    return 1;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to modify the StarTeam Security settings for a specific object.
	 */
        public static int GENERIC_CHANGE_ACCESS_RIGHTS
        {
            get
            {
                try
                {
                    return 2;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to see a specific StarTeam object.
	 */
        public static int GENERIC_SEE_OBJECT
        {
            get
            {
                try
                {
                    return 16;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to modify a specific StarTeam object.
	 */
        public static int GENERIC_MODIFY_OBJECT
        {
            get
            {
                try
                {
                    return 32;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to delete a specific StarTeam object.
	 */
        public static int GENERIC_DELETE_OBJECT
        {
            get
            {
                try
                {
                    return 64;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }

        /**
	 * Signifies authority to purge a specific StarTeam object.
	 */
        public static int GENERIC_PURGE_OBJECT
        {
            get
            {
                try
                {
                    return 128;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to create new StarTeam objects.
	 */
        public static int GENERIC_CREATE_NEW_OBJECT
        {
            get
            {
                try
                {
                    return 256;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to modify the server-level schema.
	 */
        public static int SERVER_MODIFY_SCHEMA
        {
            get
            {
                try
                {
                    // Server permissions start at 4096 (bit 12), then continue from 65536 (bit 16)
                    // up to 1073741824 (bit 30). Bit 31 is never used, so every value stays
                    // positive in a signed int.
                    return 4096;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to create new server projects and the like.
	 */
        public static int SERVER_CREATE_PROJECT
        {
            get
            {
                try
                {
                    return 65536;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to modify the access rights of server-level components, like the Email Gateway and such.
	 */
        public static int SERVER_ADMINISTER_COMPONENT_RIGHTS
        {
            get
            {
                try
                {
                    return 131072;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to replicate the server.
	 */
        public static int SERVER_REPLICATION_RIGHTS
        {
            get
            {
                try
                {
                    return 524288;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to view various logs.
	 */
        public static int SERVER_VIEW_LOG
        {
            get
            {
                try
                {
                    return 1048576;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to run diagnostics.
	 */
        public static int SERVER_VIEW_DIAGNOSTICS
        {
            get
            {
                try
                {
                    return 2097152;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to view the server configuration.
	 */
        public static int SERVER_VIEW_CONFIGURATION
        {
            get
            {
                try
                {
                    return 4194304;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to modify the server configuration.
	 */
        public static int SERVER_MODIFY_CONFIGURATION
        {
            get
            {
                try
                {
                    return 8388608;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to view the system security policy.
	 */
        public static int SERVER_VIEW_SYSTEM_POLICY
        {
            get
            {
                try
                {
                    return 16777216;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to modify the system security policy.
	 */
        public static int SERVER_MODIFY_SYSTEM_POLICY
        {
            get
            {
                try
                {
                    return 33554432;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to remotely administer the server via Radmin.
	 */
        public static int SERVER_ADMIN_REMOTELY
        {
            get
            {
                try
                {
                    return 67108864;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to remotely administer user accounts.
	 */
        public static int SERVER_ADMIN_USER_ACCOUNTS
        {
            get
            {
                try
                {
                    return 134217728;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to view the server's security log.
	 */
        public static int SERVER_VIEW_SECURITY_LOG
        {
            get
            {
                try
                {
                    return 268435456;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to add collaboration users.
	 */
        public static int SERVER_ADD_COLLABORATION_USER
        {
            get
            {
                try
                {
                    return 536870912;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to view command statistics.
	 */
        public static int SERVER_VIEW_COMMAND_STATS
        {
            get
            {
                try
                {
                    // 1073741824 is 2^30, the highest single bit returned by this class.
                    return 1073741824;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to create new labels in a specific view.  Existing labels can be renamed as well.
	 */
        public static int VIEW_CREATE_LABEL
        {
            get
            {
                try
                {
                    // 1048576 (bit 20) is also returned by SERVER_VIEW_LOG and FILE_CHECKIN. The
                    // meaning of a set bit therefore depends on which group of permissions the
                    // mask is checked against, not on the value alone.
                    return 1048576;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use PERMISSION_VIEW_CREATE_LABEL instead.
	 */
        public static int VIEW_CREATE_VIEW_LABEL
        {
            get
            {
                try
                {
                    // Same value as VIEW_CREATE_LABEL, so either name tests the same bit.
                    return 1048576;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use ITEM_ADD_TO_VIEW_LABEL instead.
	 */
        public static int VIEW_CREATE_REVISION_LABEL
        {
            get
            {
                try
                {
                    // 65536 equals SERVER_CREATE_PROJECT, ITEM_DETACH_LABEL and
                    // ITEM_DETACH_FROM_VIEW_LABEL.
                    return 65536;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to add or remove items in specific labels.
	 */
        public static int VIEW_EDIT_LABEL
        {
            get
            {
                try
                {
                    // 2097152 (bit 21) is shared with SERVER_VIEW_DIAGNOSTICS,
                    // VIEW_EDIT_VIEW_LABEL and FILE_CHECKOUT.
                    return 2097152;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use PERMISSION_VIEW_EDIT_LABEL instead.
	 */
        public static int VIEW_EDIT_VIEW_LABEL
        {
            get
            {
                try
                {
                    // Same value as VIEW_EDIT_LABEL.
                    return 2097152;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use ITEM_ADD_TO_VIEW_LABEL instead.
	 */
        public static int VIEW_EDIT_REVISION_LABEL
        {
            get
            {
                try
                {
                    // 131072 (bit 17) is shared with SERVER_ADMINISTER_COMPONENT_RIGHTS,
                    // PROMOTION_STATE_MODIFY_STATUS and ITEM_CREATE_LINKS.
                    return 131072;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to delete labels.
	 */
        public static int VIEW_DELETE_LABEL
        {
            get
            {
                try
                {
                    // 4194304 (bit 22) is shared with SERVER_VIEW_CONFIGURATION,
                    // VIEW_DELETE_VIEW_LABEL and COMPONENT_CREATE_QUERIES.
                    return 4194304;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use PERMISSION_VIEW_DELETE_LABEL instead.
	 */
        public static int VIEW_DELETE_VIEW_LABEL
        {
            get
            {
                try
                {
                    // Same value as VIEW_DELETE_LABEL.
                    return 4194304;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use PERMISSION_ITEM_DETACH_FROM_REVISION_LABEL instead.
	 */
        public static int VIEW_DELETE_REVISION_LABEL
        {
            get
            {
                try
                {
                    // 262144 (bit 18) is the same value as ITEM_MODIFY_LINKS.
                    return 262144;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to define new promotion models for promotion views.
	 */
        public static int VIEW_DEFINE_PROMOTION_MODEL
        {
            get
            {
                try
                {
                    // 16777216 (bit 24) is the same value as SERVER_VIEW_SYSTEM_POLICY.
                    return 16777216;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }

        /**
	 * Signifies authority to modify promotion statuses for items in a promotion view.
	 */
        public static int VIEW_MODIFY_PROMOTION_STATUS
        {
            get
            {
                try
                {
                    // 33554432 (bit 25) is the same value as SERVER_MODIFY_SYSTEM_POLICY.
                    return 33554432;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use PERMISSION_VIEW_PROMOTION_MODEL_MODIFY_STATUS instead.
	 */
        public static int PROMOTION_STATE_MODIFY_STATUS
        {
            get
            {
                try
                {
                    // Same value as VIEW_EDIT_REVISION_LABEL and ITEM_CREATE_LINKS.
                    return 131072;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to view an item's history in the server's item history table.
	 */
        public static int ITEM_SEE_HISTORY
        {
            get
            {
                try
                {
                    // 4096 is the same value as SERVER_MODIFY_SCHEMA.
                    return 4096;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to view inter-object links.
	 */
        public static int ITEM_SEE_LINKS
        {
            get
            {
                try
                {
                    return 8192;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to lock an item exclusively.
	 */
        public static int ITEM_LOCK_EXCLUSIVELY
        {
            get
            {
                try
                {
                    // Item lock permissions reuse the low bits 4 and 8, which the generic group
                    // leaves free between 2 and 16.
                    return 4;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to break someone else's exclusive lock.
	 */
        public static int ITEM_BREAK_EXCLUSIVE_LOCK
        {
            get
            {
                try
                {
                    return 8;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to transfer ownership of items.
	 */
        public static int ITEM_PERFORM_MAINTENANCE
        {
            get
            {
                try
                {
                    // 2048 (bit 11) sits between ITEM_MODIFY_BEHAVIOR at 1024 and ITEM_SEE_HISTORY
                    // at 4096.
                    return 2048;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use PERMISSION_ITEM_ADD_TO_VIEW_LABEL instead.
	 */
        public static int ITEM_ADD_LABEL
        {
            get
            {
                try
                {
                    // ITEM_ADD_LABEL and ITEM_ADD_TO_VIEW_LABEL both return 16384 (bit 14), so
                    // either name tests the same bit.
                    return 16384;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to add or remove items in specific labels.
	 */
        public static int ITEM_ADD_TO_VIEW_LABEL
        {
            get
            {
                try
                {
                    return 16384;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to add or remove items in specific revision labels.
	 */
        public static int ITEM_ADD_TO_REVISION_LABEL
        {
            get
            {
                try
                {
                    // 67108864 (bit 26) is the same value as SERVER_ADMIN_REMOTELY.
                    return 67108864;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use PERMISSION_VIEW_EDIT_LABEL instead.
	 */
        public static int ITEM_ADJUST_LABEL
        {
            get
            {
                try
                {
                    return 32768;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Older name resolved - value kept for backwards compatibility, use ITEM_DETACH_FROM_VIEW_LABEL instead.
	 */
        public static int ITEM_DETACH_LABEL
        {
            get
            {
                try
                {
                    // ITEM_DETACH_LABEL and ITEM_DETACH_FROM_VIEW_LABEL both return 65536 (bit
                    // 16).
                    return 65536;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to add or remove items in specific labels.
	 */
        public static int ITEM_DETACH_FROM_VIEW_LABEL
        {
            get
            {
                try
                {
                    return 65536;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to add or remove items in specific revision labels.
	 */
        public static int ITEM_DETACH_FROM_REVISION_LABEL
        {
            get
            {
                try
                {
                    // 134217728 (bit 27) is the same value as SERVER_ADMIN_USER_ACCOUNTS.
                    return 134217728;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to add new links between two or more items.
	 */
        public static int ITEM_CREATE_LINKS
        {
            get
            {
                try
                {
                    return 131072;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to modify inter-item links.
	 */
        public static int ITEM_MODIFY_LINKS
        {
            get
            {
                try
                {
                    return 262144;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to delete inter-item links.
	 */
        public static int ITEM_DELETE_LINKS
        {
            get
            {
                try
                {
                    // 524288 (bit 19) is the same value as SERVER_REPLICATION_RIGHTS.
                    return 524288;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to move an item from one view to another.
	 */
        public static int ITEM_SHARE_MOVE
        {
            get
            {
                try
                {
                    return 512;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to modify the behavior of items.
	 */
        public static int ITEM_MODIFY_BEHAVIOR
        {
            get
            {
                try
                {
                    return 1024;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to check in new changes to a file.
	 */
        public static int FILE_CHECKIN
        {
            get
            {
                try
                {
                    // Same bit as SERVER_VIEW_LOG and VIEW_CREATE_LABEL.
                    return 1048576;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to check out files.
	 */
        public static int FILE_CHECKOUT
        {
            get
            {
                try
                {
                    return 2097152;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to create new filters.
	 */
        public static int COMPONENT_CREATE_FILTERS
        {
            get
            {
                try
                {
                    // This value is 3145728 = 1048576 + 2097152, the union of the FILE_CHECKIN and
                    // FILE_CHECKOUT bits, not a single bit. Testing a mask against it with (mask &
                    // value) != 0 succeeds when either of those bits is set.
                    return 3145728;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        
        /**
	 * Signifies authority to create new queries.
	 */
        public static int COMPONENT_CREATE_QUERIES
        {
            get
            {
                try
                {
                    // Same value as VIEW_DELETE_LABEL and SERVER_VIEW_CONFIGURATION.
                    return 4194304;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
    }
    
    
    /// <summary>
    /// Numeric product edition codes exposed as static properties. Each getter returns a fixed
    /// literal, so the values can be compared directly with edition codes reported elsewhere. The
    /// static constructor makes sure the SDK is initialized before any member is used, even though
    /// no shown member calls into it.
    /// </summary>
    public class ProductCodes : IWrapper
    {
        static ProductCodes()
        {
            SDKWrapper.Init();
        }
        
        object IWrapper.Unwrap()
        {
            return m_impl;
        }
        
        /// <summary>
        /// Returns a string representation of the wrapped object.
        /// </summary>
        public override string ToString()
        {
            return m_impl.ToString();
        }
        
        public override bool Equals(object obj)
        {
            ProductCodes cobj = obj as ProductCodes;
            return cobj != null && (m_impl.Equals((com.quavavio.starteam.ProductCodes)cobj));
        }
        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }
        
        public static implicit operator com.quavavio.starteam.ProductCodes (ProductCodes arg)
        {
            return ((arg == null) ? (null) : (arg.m_impl));
        }
        
        /// <summary>
        /// Holds the wrapped implementation object.
        /// </summary>
        private com.quavavio.starteam.ProductCodes m_impl = null;
        
        /// <summary>
        /// Constructs a wrapping instance around a given implementation object.
        /// </summary>
        /// <param name="impl">the implementation object</param>
        internal ProductCodes(com.quavavio.starteam.ProductCodes impl)
        {
            // Internal, so outside code uses only the static codes.
            m_impl = impl;
        }
        
        /// <summary>
        /// Product code 31. Unlike the others, this value falls outside the contiguous 35–42 run,
        /// so no range check can cover every code in this class.
        /// </summary>
        public static int STANDARD
        {
            get
            {
                try
                {
                    return 31;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        public static int ENTERPRISE
        {
            get
            {
                try
                {
                    return 36;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        public static int STARDISK
        {
            get
            {
                try
                {
                    return 35;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        public static int CUSTOMIZATION
        {
            get
            {
                try
                {
                    return 37;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        public static int TASKS
        {
            get
            {
                try
                {
                    return 38;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        public static int REQUIREMENTS
        {
            get
            {
                try
                {
                    return 39;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        public static int ELITE
        {
            get
            {
                try
                {
                    return 40;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
        /// <summary>
        /// Product code 42. The run jumps from 40 to 42 here; 41 is not defined in this class.
        /// </summary>
        public static int MPX
        {
            get
            {
                try
                {
                    return 42;
                }
                catch (java.lang.Throwable E)
                {
                     throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(E);
                }
            }
        }
    }
    
}
