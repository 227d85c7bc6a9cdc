/*
 * Wraps Java-side XML and access-control objects as .NET classes: each wrapper keeps the raw
 * object in m_impl, forwards calls to it, and returns results wrapped again. Wrap methods turn a
 * null raw object into a null wrapper, and implicit operators turn a wrapper back into its raw
 * object. Calls that reach the raw object run inside a try that catches java.lang.Throwable and
 * throws whatever Wrapper.Wrap makes of it. The two collection classes derive from ArrayAdapter
 * and keep a raw array, which is rebuilt when converted after the list has been Modified. Equality
 * and hash codes come from the wrapped objects, not from the wrappers.
 */
using System;

using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam.Xml
{
    /// <summary>
    /// Editable list of XMLAttribute wrappers backed by a raw attribute array; the overrides below
    /// give the base ArrayAdapter the array's length and wrapped elements, and the implicit
    /// conversion writes edits back into a new raw array.
    /// </summary>
    public class XMLAttributeCollection : ArrayAdapter, IWrapper
    {
        /// <summary>
        /// A shared zero-length array keeps m_impl non-null, so a collection built without an
        /// array, or from a null one, reports a count of 0 instead of throwing.
        /// </summary>
        private static com.elrevia.starteam.xml.XMLAttribute[] EMPTY = new com.elrevia.starteam.xml.XMLAttribute[0];

        /// <summary>
        /// Starts as EMPTY; it is replaced only by the raw-array constructor or by the conversion
        /// to a raw array when Modified is set.
        /// </summary>
        private com.elrevia.starteam.xml.XMLAttribute[] m_impl = EMPTY;

        public XMLAttributeCollection()
        {
        }

        /// <summary>
        /// The array is adopted by reference, not copied, so later changes to it through the raw
        /// side show up here; a null argument leaves m_impl at EMPTY.
        /// </summary>
        public XMLAttributeCollection(com.elrevia.starteam.xml.XMLAttribute[] impl)
        {
            if (impl != null)
            {
                m_impl = impl;
            }
        }

        /// <summary>
        /// The elements are handed to the base class as an IEnumerable while m_impl stays EMPTY, so
        /// the raw array only gets these elements once a conversion rebuilds it.
        /// </summary>
        public XMLAttributeCollection(XMLAttributeCollection collection) : base((System.Collections.IEnumerable)collection)
        {
        }

        /// <summary>
        /// Same as the copy constructor but takes a plain wrapper array; m_impl stays EMPTY here as
        /// well.
        /// </summary>
        public XMLAttributeCollection(XMLAttribute[] array) : base((System.Collections.IEnumerable)array)
        {
        }

        /// <summary>
        /// Null in gives null out, which differs from the constructor that takes a raw array, where
        /// null gives an empty collection.
        /// </summary>
        public static XMLAttributeCollection Wrap(com.elrevia.starteam.xml.XMLAttribute[] impl)
        {
            if (impl != null)
            {
                return new XMLAttributeCollection(impl);
            }
            return null;
        }

        /// <summary>
        /// Gives the base class the raw array's length; for EMPTY this is 0.
        /// </summary>
        protected override int _GetImplElementCount()
        {
            return m_impl.Length;
        }

        /// <summary>
        /// Builds a wrapper through XMLAttribute.Wrap for the raw element at i each time it is
        /// called; i outside 0..Length-1 throws IndexOutOfRangeException from the array access.
        /// </summary>
        protected override object _GetImplElementAt(int i)
        {
            return XMLAttribute.Wrap(m_impl[i]);
        }

        /// <summary>
        /// The cast makes anything that is not an XMLAttribute throw InvalidCastException; null
        /// passes the cast unchanged.
        /// </summary>
        protected override object _GetValidElement(object obj)
        {
            return (XMLAttribute)obj;
        }

        /// <summary>
        /// Goes through the implicit conversion below, so unwrapping a modified collection first
        /// rebuilds m_impl from the current elements.
        /// </summary>
        object IWrapper.Unwrap()
        {
            return (com.elrevia.starteam.xml.XMLAttribute[])this;
        }

        /// <summary>
        /// If Modified is not set, m_impl is returned as is, so callers share the array given at
        /// construction. If it is set and Count is 3, a new 3-slot raw array is filled from indices
        /// 0, 1 and 2 by casting each wrapper to the raw type, stored in m_impl, and Modified is
        /// cleared; a second conversion then returns that same array without rebuilding it.
        /// </summary>
        public static implicit operator com.elrevia.starteam.xml.XMLAttribute[](XMLAttributeCollection arg)
        {
            if (arg.Modified)
            {
                // The raw array is replaced rather than updated in place, so an array taken from
                // an earlier conversion keeps its old contents.
                arg.m_impl = new com.elrevia.starteam.xml.XMLAttribute[arg.Count];
                for (int index = 0; index < arg.Count; index++)
                {
                    arg.m_impl[index] = (com.elrevia.starteam.xml.XMLAttribute)arg[index];
                }
                // Clearing the flag only after the fill means the cached array is reused until the
                // next edit sets Modified again.
                arg.Modified = false;
            }
            return arg.m_impl;
        }

        /// <summary>
        /// Allocates a fresh wrapper array each call and fills it through CopyTo, so changing its
        /// slots does not change the collection.
        /// </summary>
        public static implicit operator XMLAttribute[](XMLAttributeCollection arg)
        {
            XMLAttribute[] result = new XMLAttribute[arg.Count];
            arg.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// Casting this to ICollection sends the call to the base class's interface CopyTo with the
        /// array typed as System.Array; index is the first destination slot.
        /// </summary>
        public void CopyTo(XMLAttribute[] array, int index)
        {
            System.Collections.ICollection collection = this;
            collection.CopyTo((System.Array)array, index);
        }

        /// <summary>
        /// Typed access over the base GetAt and SetAt; the getter casts, so an element that is not
        /// an XMLAttribute throws InvalidCastException.
        /// </summary>
        public XMLAttribute this[int index]
        {
            get
            {
                return (XMLAttribute)GetAt(index);
            }
            set
            {
                SetAt(index, value);
            }
        }

        /// <summary>
        /// Each typed member casts this to IList so the call reaches the base interface
        /// implementation instead of resolving back to these typed overloads; Add returns the index
        /// that IList.Add reports.
        /// </summary>
        public int Add(XMLAttribute value)
        {
            System.Collections.IList list = this;
            return list.Add((object)value);
        }

        /// <summary>
        /// Contains, IndexOf and Remove pass the attribute as object, so matching uses object
        /// equality, which for wrappers with an overridden Equals compares the raw objects.
        /// </summary>
        public bool Contains(XMLAttribute value)
        {
            System.Collections.IList list = this;
            return list.Contains((object)value);
        }

        public int IndexOf(XMLAttribute value)
        {
            System.Collections.IList list = this;
            return list.IndexOf((object)value);
        }

        /// <summary>
        /// Insert goes through the same IList route; index rules are those of the base
        /// implementation.
        /// </summary>
        public void Insert(int index, XMLAttribute value)
        {
            System.Collections.IList list = this;
            list.Insert(index, (object)value);
        }

        public void Remove(XMLAttribute value)
        {
            System.Collections.IList list = this;
            list.Remove((object)value);
        }

        /// <summary>
        /// The Append, Sort and Reverse overloads call the base operation and return this, so calls
        /// can be chained, for example c.Append(other).SortByName(true).Reverse().
        /// </summary>
        public XMLAttributeCollection Append(XMLAttributeCollection collection)
        {
            base.Append(collection);
            return this;
        }

        public XMLAttributeCollection Append(XMLAttribute[] array)
        {
            base.Append(array);
            return this;
        }

        /// <summary>
        /// Sorts the base list in place with the given comparer; the raw array is rebuilt only on
        /// the next conversion.
        /// </summary>
        public XMLAttributeCollection Sort(System.Collections.IComparer comparer)
        {
            base.Sort(comparer);
            return this;
        }

        public XMLAttributeCollection Reverse()
        {
            base.Reverse();
            return this;
        }

        /// <summary>
        /// Scans in list order and returns the first element whose Name matches, so only the first
        /// of any duplicates is found; with no match, or an empty collection, the result is null.
        /// </summary>
        public XMLAttribute FindByName(string name, bool bIgnoreCase)
        {
            foreach (XMLAttribute attribute in this)
            {
                // string.Compare returns 0 for equal strings and treats two nulls as equal, so a
                // null name matches only an attribute whose Name is null; with bIgnoreCase true,
                // "ID" matches "id".
                if (string.Compare(attribute.Name, name, bIgnoreCase) == 0)
                {
                    return attribute;
                }
            }
            return null;
        }

        /// <summary>
        /// Lookup by name is always case-sensitive and yields null when no attribute matches.
        /// </summary>
        public XMLAttribute this[string name]
        {
            get
            {
                return FindByName(name, false);
            }
        }

        /// <summary>
        /// Sorts in place by Name and returns this; with bIgnoreCase true, the names "b", "A", "c"
        /// end up ordered "A", "b", "c".
        /// </summary>
        public XMLAttributeCollection SortByName(bool bIgnoreCase)
        {
            Sort(new CompareByName(bIgnoreCase));
            return this;
        }

        /// <summary>
        /// Comparer that holds the case flag chosen in SortByName for the whole sort.
        /// </summary>
        private class CompareByName : System.Collections.IComparer
        {
            private bool m_bIgnoreCase = false;

            public CompareByName(bool bIgnoreCase)
            {
                m_bIgnoreCase = bIgnoreCase;
            }

            /// <summary>
            /// Both arguments are cast to XMLAttribute, so any other type throws
            /// InvalidCastException; string.Compare orders a null Name before any non-null one and
            /// uses the current culture.
            /// </summary>
            public int Compare(object x, object y)
            {
                string nameX = ((XMLAttribute)x).Name;
                string nameY = ((XMLAttribute)y).Name;
                return string.Compare(nameX, nameY, m_bIgnoreCase);
            }
        }
    }
}

namespace Elrevia.StarTeam.Xml
{
    /// <summary>
    /// Wraps a raw XML document, giving access to its root element, writing it out, and building
    /// one from a file, a byte array or a stream.
    /// </summary>
    public class XMLDocument : IWrapper
    {
        /// <summary>
        /// A static constructor runs once, before the first instance is created or any static
        /// member is used, so SDKWrapper.Init has run before Build reaches the raw type.
        /// </summary>
        static XMLDocument()
        {
            SDKWrapper.Init();
        }

        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }

        /// <summary>
        /// Two wrappers are equal when their raw documents are equal; other is turned back into its
        /// raw document by the implicit conversion, so two separate wrappers of one document
        /// compare equal and, through GetHashCode, hash alike.
        /// </summary>
        public override bool Equals(object obj)
        {
            XMLDocument other = obj as XMLDocument;
            return other != null && ((object)m_impl).Equals((object)(com.elrevia.starteam.xml.XMLDocument)other);
        }

        public override int GetHashCode()
        {
            return ((object)m_impl).GetHashCode();
        }

        /// <summary>
        /// A null wrapper converts to a null raw reference instead of throwing.
        /// </summary>
        public static implicit operator com.elrevia.starteam.xml.XMLDocument(XMLDocument arg)
        {
            if (arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.elrevia.starteam.xml.XMLDocument m_impl = null;

        /// <summary>
        /// Stores impl exactly as given, null included; Wrap is the path that filters out null.
        /// </summary>
        public XMLDocument(com.elrevia.starteam.xml.XMLDocument impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// The cast to object makes the null test a plain reference comparison, so no operator
        /// defined on the raw type takes part.
        /// </summary>
        public static XMLDocument Wrap(com.elrevia.starteam.xml.XMLDocument impl)
        {
            if ((object)impl != null)
            {
                return new XMLDocument(impl);
            }
            return null;
        }

    /// <summary>
    /// Each read asks the raw document again and returns a new wrapper, so two reads give different
    /// objects that still compare equal through Equals.
    /// </summary>
    public XMLElement RootElement
    {
        get
        {
            try
            {
                return XMLElement.Wrap(m_impl.getRootElement());
            }
            catch (java.lang.Throwable _x)
            {
                // Any java.lang.Throwable from the raw call is turned into an exception by
                // Wrapper.Wrap and thrown, so callers handle .NET exceptions rather than Java
                // throwables.
                throw Wrapper.Wrap(_x);
            }
        }
    }

    /// <summary>
    /// The .NET stream is adapted into a java.io.OutputStream by OutputStreamAdapter for the raw
    /// write.
    /// </summary>
    public virtual void Write(
        System.IO.Stream _out
        )
    {
        try
        {
            m_impl.write(
                (java.io.OutputStream)new OutputStreamAdapter(_out)
                );
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    /// <summary>
    /// The FileInfo is adapted into a java.io.File by FileAdapter before the raw write.
    /// </summary>
    public virtual void Write(
        System.IO.FileInfo _out
        )
    {
        try
        {
            m_impl.write(
                (java.io.File)new FileAdapter(_out)
                );
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    /// <summary>
    /// The three Build overloads adapt their source to the matching Java type, call the raw static
    /// build, and wrap the result, which is null if the raw build returns null.
    /// </summary>
    public static XMLDocument Build(
        System.IO.FileInfo source
        )
    {
        try
        {
            return XMLDocument.Wrap(com.elrevia.starteam.xml.XMLDocument.build(
                (java.io.File)new FileAdapter(source)
                ));
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    /// <summary>
    /// The byte array is adapted to sbyte[], the signed byte array the Java side takes, by
    /// SByteArrayAdapter.
    /// </summary>
    public static XMLDocument Build(
        byte[] source
        )
    {
        try
        {
            return XMLDocument.Wrap(com.elrevia.starteam.xml.XMLDocument.build(
                (sbyte[])new SByteArrayAdapter(source)
                ));
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    /// <summary>
    /// The stream is adapted into a java.io.InputStream by InputStreamAdapter.
    /// </summary>
    public static XMLDocument Build(
        System.IO.Stream source
        )
    {
        try
        {
            return XMLDocument.Wrap(com.elrevia.starteam.xml.XMLDocument.build(
                (java.io.InputStream)new InputStreamAdapter(source)
                ));
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }
    }
}
namespace Elrevia.StarTeam.Xml
{
    /// <summary>
    /// Wraps a raw XML element; the navigation members return new wrappers around whatever the raw
    /// element returns, and Equals compares raw elements.
    /// </summary>
    public class XMLElement : IWrapper
    {
        static XMLElement()
        {
            SDKWrapper.Init();
        }

        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }

        public override bool Equals(object obj)
        {
            XMLElement other = obj as XMLElement;
            return other != null && ((object)m_impl).Equals((object)(com.elrevia.starteam.xml.XMLElement)other);
        }

        public override int GetHashCode()
        {
            return ((object)m_impl).GetHashCode();
        }

        public static implicit operator com.elrevia.starteam.xml.XMLElement(XMLElement arg)
        {
            if (arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.elrevia.starteam.xml.XMLElement m_impl = null;

        public XMLElement(com.elrevia.starteam.xml.XMLElement impl)
        {
            m_impl = impl;
        }

        public static XMLElement Wrap(com.elrevia.starteam.xml.XMLElement impl)
        {
            if ((object)impl != null)
            {
                return new XMLElement(impl);
            }
            return null;
        }

    /// <summary>
    /// Returns null when the raw element gives back no child, because XMLElement.Wrap maps null to
    /// null.
    /// </summary>
    public virtual XMLElement GetChild(
        string name
        )
    {
        try
        {
            return XMLElement.Wrap(m_impl.getChild(
                (string)name
                ));
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    /// <summary>
    /// Builds the collection with XMLElementCollection.Wrap, so a null raw array gives null here,
    /// not an empty collection.
    /// </summary>
    public virtual XMLElementCollection GetChildren(
        string name
        )
    {
        try
        {
            return XMLElementCollection.Wrap(m_impl.getChildren(
                (string)name
                ));
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    /// <summary>
    /// Casts the raw result to string; a missing attribute gives whatever the raw call returns for
    /// it.
    /// </summary>
    public virtual string GetAttributeValue(
        string name
        )
    {
        try
        {
            return (string)m_impl.getAttributeValue(
                (string)name
                );
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    /// <summary>
    /// Each read puts a new collection around the array that getAttributes returns; edits made to
    /// that collection are not sent back to the element by this code.
    /// </summary>
    public XMLAttributeCollection Attributes
    {
        get
        {
            try
            {
                return XMLAttributeCollection.Wrap(m_impl.getAttributes());
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
    }

    public string QualifiedName
    {
        get
        {
            try
            {
                return (string)m_impl.getQualifiedName();
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
    }

    /// <summary>
    /// Like the other getters, the text comes straight from the raw element on every read and is
    /// not cached.
    /// </summary>
    public string Text
    {
        get
        {
            try
            {
                return (string)m_impl.getText();
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
    }

    public XMLElementCollection Children
    {
        get
        {
            try
            {
                return XMLElementCollection.Wrap(m_impl.getChildren());
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
    }

    public string Name
    {
        get
        {
            try
            {
                return (string)m_impl.getName();
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
    }

    }
}

namespace Elrevia.StarTeam.Xml
{
    /// <summary>
    /// Editable list of XMLElement wrappers backed by a raw element array; it works the same way as
    /// XMLAttributeCollection, with XMLElement in place of XMLAttribute.
    /// </summary>
    public class XMLElementCollection : ArrayAdapter, IWrapper
    {
        private static com.elrevia.starteam.xml.XMLElement[] EMPTY = new com.elrevia.starteam.xml.XMLElement[0];

        /// <summary>
        /// Never null: starts as EMPTY and changes only through the raw-array constructor or a
        /// rebuilding conversion.
        /// </summary>
        private com.elrevia.starteam.xml.XMLElement[] m_impl = EMPTY;

        public XMLElementCollection()
        {
        }

        /// <summary>
        /// Adopts a non-null raw array by reference; null keeps the empty array, so Count is 0.
        /// </summary>
        public XMLElementCollection(com.elrevia.starteam.xml.XMLElement[] impl)
        {
            if (impl != null)
            {
                m_impl = impl;
            }
        }

        public XMLElementCollection(XMLElementCollection collection) : base((System.Collections.IEnumerable)collection)
        {
        }

        public XMLElementCollection(XMLElement[] array) : base((System.Collections.IEnumerable)array)
        {
        }

        /// <summary>
        /// Returns null for a null raw array, which is what GetChildren and Children pass on when
        /// the raw element returns no array.
        /// </summary>
        public static XMLElementCollection Wrap(com.elrevia.starteam.xml.XMLElement[] impl)
        {
            if (impl != null)
            {
                return new XMLElementCollection(impl);
            }
            return null;
        }

        protected override int _GetImplElementCount()
        {
            return m_impl.Length;
        }

        protected override object _GetImplElementAt(int i)
        {
            return XMLElement.Wrap(m_impl[i]);
        }

        protected override object _GetValidElement(object obj)
        {
            return (XMLElement)obj;
        }

        object IWrapper.Unwrap()
        {
            return (com.elrevia.starteam.xml.XMLElement[])this;
        }

        /// <summary>
        /// Without Modified set, returns the shared raw array; with it set, rebuilds m_impl element
        /// by element from the current wrappers and clears the flag so the next call reuses that
        /// array.
        /// </summary>
        public static implicit operator com.elrevia.starteam.xml.XMLElement[](XMLElementCollection arg)
        {
            if (arg.Modified)
            {
                arg.m_impl = new com.elrevia.starteam.xml.XMLElement[arg.Count];
                for (int index = 0; index < arg.Count; index++)
                {
                    arg.m_impl[index] = (com.elrevia.starteam.xml.XMLElement)arg[index];
                }
                arg.Modified = false;
            }
            return arg.m_impl;
        }

        /// <summary>
        /// Returns a new wrapper array on each call, filled through CopyTo from the base list.
        /// </summary>
        public static implicit operator XMLElement[](XMLElementCollection arg)
        {
            XMLElement[] result = new XMLElement[arg.Count];
            arg.CopyTo(result, 0);
            return result;
        }

        public void CopyTo(XMLElement[] array, int index)
        {
            System.Collections.ICollection collection = this;
            collection.CopyTo((System.Array)array, index);
        }

        public XMLElement this[int index]
        {
            get
            {
                return (XMLElement)GetAt(index);
            }
            set
            {
                SetAt(index, value);
            }
        }

        public int Add(XMLElement value)
        {
            System.Collections.IList list = this;
            return list.Add((object)value);
        }

        public bool Contains(XMLElement value)
        {
            System.Collections.IList list = this;
            return list.Contains((object)value);
        }

        public int IndexOf(XMLElement value)
        {
            System.Collections.IList list = this;
            return list.IndexOf((object)value);
        }

        public void Insert(int index, XMLElement value)
        {
            System.Collections.IList list = this;
            list.Insert(index, (object)value);
        }

        public void Remove(XMLElement value)
        {
            System.Collections.IList list = this;
            list.Remove((object)value);
        }

        public XMLElementCollection Append(XMLElementCollection collection)
        {
            base.Append(collection);
            return this;
        }

        public XMLElementCollection Append(XMLElement[] array)
        {
            base.Append(array);
            return this;
        }

        public XMLElementCollection Sort(System.Collections.IComparer comparer)
        {
            base.Sort(comparer);
            return this;
        }

        public XMLElementCollection Reverse()
        {
            base.Reverse();
            return this;
        }

        /// <summary>
        /// Returns the first element in list order whose Name matches under string.Compare, or
        /// null; later elements with the same name are never reached.
        /// </summary>
        public XMLElement FindByName(string name, bool bIgnoreCase)
        {
            foreach (XMLElement element in this)
            {
                if (string.Compare(element.Name, name, bIgnoreCase) == 0)
                {
                    return element;
                }
            }
            return null;
        }

        public XMLElement this[string name]
        {
            get
            {
                return FindByName(name, false);
            }
        }

        /// <summary>
        /// Sorts in place by element Name through the nested comparer and returns this for
        /// chaining.
        /// </summary>
        public XMLElementCollection SortByName(bool bIgnoreCase)
        {
            Sort(new CompareByName(bIgnoreCase));
            return this;
        }

        private class CompareByName : System.Collections.IComparer
        {
            private bool m_bIgnoreCase = false;

            public CompareByName(bool bIgnoreCase)
            {
                m_bIgnoreCase = bIgnoreCase;
            }

            public int Compare(object x, object y)
            {
                string nameX = ((XMLElement)x).Name;
                string nameY = ((XMLElement)y).Name;
                return string.Compare(nameX, nameY, m_bIgnoreCase);
            }
        }
    }
}

namespace Elrevia.StarTeam.Xml
{
    /// <summary>
    /// Derives from System.Exception so a raw XML exception can be thrown and caught in .NET; the
    /// raw exception is kept in m_impl.
    /// </summary>
    public class XMLException : System.Exception, IWrapper
    {
        static XMLException()
        {
            SDKWrapper.Init();
        }

        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        /// <summary>
        /// The raw exception is viewed as a java.lang.Throwable for its text, so the result is the
        /// Java description, not the .NET Exception format.
        /// </summary>
        public override string ToString()
        {
            return ((java.lang.Throwable)m_impl).ToString();
        }

        public override bool Equals(object obj)
        {
            XMLException other = obj as XMLException;
            // Both null tests go through object, so only references are compared; equality is then
            // decided by the raw exceptions.
            return (object)other != null && ((object)m_impl).Equals((object)(com.elrevia.starteam.xml.XMLException)other);
        }

        public override int GetHashCode()
        {
            return ((object)m_impl).GetHashCode();
        }

        public static implicit operator com.elrevia.starteam.xml.XMLException(XMLException arg)
        {
            if ((object)arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.elrevia.starteam.xml.XMLException m_impl = null;

        /// <summary>
        /// The base System.Exception gets no message or inner exception from this constructor; the
        /// text comes from the overridden ToString.
        /// </summary>
        public XMLException(com.elrevia.starteam.xml.XMLException impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// Unlike most Wrap methods here, this hands the raw exception to Wrapper.Wrap and casts
        /// what comes back; a subclass such as XMLParseException also passes that cast.
        /// </summary>
        public static XMLException Wrap(com.elrevia.starteam.xml.XMLException impl)
        {
            if ((object)impl != null)
            {
                return (XMLException)Wrapper.Wrap(impl);
            }
            return null;
        }

        /// <summary>
        /// Each read puts a new ThrowableAdapter around the raw getException result, so two reads
        /// give different objects.
        /// </summary>
        public System.Exception Exception
        {
            get
            {
                try
                {
                    return new ThrowableAdapter(m_impl.getException());
                }
                catch (java.lang.Throwable _x)
                {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
    }
}

namespace Elrevia.StarTeam.Xml
{
    /// <summary>
    /// Parse-specific exception that adds the column and line reported by the raw parse exception.
    /// </summary>
    public class XMLParseException : XMLException
    {
        public static implicit operator com.elrevia.starteam.xml.XMLParseException(XMLParseException arg)
        {
            if ((object)arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        /// <summary>
        /// Holds the same object given to the base constructor, typed as the parse exception so the
        /// getters below call it without a cast; the base class's private field cannot be reached
        /// from here.
        /// </summary>
        private com.elrevia.starteam.xml.XMLParseException m_impl = null;

        public XMLParseException(com.elrevia.starteam.xml.XMLParseException impl) : base(impl)
        {
            m_impl = impl;
        }

        public static XMLParseException Wrap(com.elrevia.starteam.xml.XMLParseException impl)
        {
            if ((object)impl != null)
            {
                return new XMLParseException(impl);
            }
            return null;
        }

        /// <summary>
        /// Column and line are returned exactly as the raw exception reports them; no offset is
        /// applied here.
        /// </summary>
        public int ColumnNumber
        {
            get
            {
                try
                {
                    return m_impl.getColumnNumber();
                }
                catch (java.lang.Throwable _x)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
                }
            }
        }

        public int LineNumber
        {
            get
            {
                try
                {
                    return m_impl.getLineNumber();
                }
                catch (java.lang.Throwable _x)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
                }
            }
        }
    }
}

namespace Elrevia.StarTeam
{
    /// <summary>
    /// Read-only wrapper around a raw AccessCheckSecLogID that exposes its two integer IDs.
    /// </summary>
    public class AccessCheckSecLogID : IWrapper
    {
        static AccessCheckSecLogID()
        {
            SDKWrapper.Init();
        }

        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }

        public override bool Equals(object obj)
        {
            AccessCheckSecLogID other = obj as AccessCheckSecLogID;
            return other != null && ((object)m_impl).Equals((object)(com.quavavio.starteam.AccessCheckSecLogID)other);
        }

        public override int GetHashCode()
        {
            return ((object)m_impl).GetHashCode();
        }

        public static implicit operator com.quavavio.starteam.AccessCheckSecLogID(AccessCheckSecLogID arg)
        {
            if (arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.starteam.AccessCheckSecLogID m_impl = null;

        public AccessCheckSecLogID(com.quavavio.starteam.AccessCheckSecLogID impl)
        {
            m_impl = impl;
        }

        public static AccessCheckSecLogID Wrap(com.quavavio.starteam.AccessCheckSecLogID impl)
        {
            if ((object)impl != null)
            {
                return new AccessCheckSecLogID(impl);
            }
            return null;
        }

        /// <summary>
        /// Both getters read the raw object on every call and turn Java throwables into thrown .NET
        /// exceptions.
        /// </summary>
        public int ClassID
        {
            get
            {
                try
                {
                    return m_impl.getClassID();
                }
                catch (java.lang.Throwable _x)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
                }
            }
        }

        public int ObjectID
        {
            get
            {
                try
                {
                    return m_impl.getObjectID();
                }
                catch (java.lang.Throwable _x)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
                }
            }
        }
    }
}

namespace Elrevia.StarTeam
{
    /// <summary>
    /// Wraps a raw access-rights manager; each check or lookup turns its .NET arguments into raw
    /// ones and wraps the raw result.
    /// </summary>
    public class AccessRightsManager : IWrapper
    {
        static AccessRightsManager()
        {
            SDKWrapper.Init();
        }

        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }

        public override bool Equals(object obj)
        {
            AccessRightsManager other = obj as AccessRightsManager;
            return other != null && ((object)m_impl).Equals((object)(com.quavavio.starteam.AccessRightsManager)other);
        }

        public override int GetHashCode()
        {
            return ((object)m_impl).GetHashCode();
        }

        public static implicit operator com.quavavio.starteam.AccessRightsManager(AccessRightsManager arg)
        {
            if (arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.starteam.AccessRightsManager m_impl = null;

        public AccessRightsManager(com.quavavio.starteam.AccessRightsManager impl)
        {
            m_impl = impl;
        }

        public static AccessRightsManager Wrap(com.quavavio.starteam.AccessRightsManager impl)
        {
            if ((object)impl != null)
            {
                return new AccessRightsManager(impl);
            }
            return null;
        }

        /// <summary>
        /// Creates a new raw manager for the server, which the cast turns into its raw form, and
        /// then runs the wrapping constructor on it.
        /// </summary>
        public AccessRightsManager(
            Server s
            ) : this(new com.quavavio.starteam.AccessRightsManager(
                (com.quavavio.starteam.Server)s
                ))
        { }

        /// <summary>
        /// Converts the EffectiveACL to a raw EffectiveACE array through a cast and returns the
        /// detailed result wrapped; the overloads differ only in how the rules to test are
        /// supplied.
        /// </summary>
        public virtual AccessTestResults AccessTest(
            int userID,
            int permissions,
            EffectiveACL acl
            )
        {
            try
            {
                return AccessTestResults.Wrap(m_impl.accessTest(userID, permissions, (com.quavavio.starteam.EffectiveACE[])acl));
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }

        /// <summary>
        /// The container is adapted through a new ISecurableContainerAdapter on each call, and the
        /// type is cast to its raw form.
        /// </summary>
        public virtual AccessTestResults AccessTest(
            int userID,
            int permissions,
            ISecurableContainer container,
            Type type
            )
        {
            try
            {
                return AccessTestResults.Wrap(m_impl.accessTest(userID, permissions, (com.quavavio.starteam.ISecurableContainer)new ISecurableContainerAdapter(container), (com.quavavio.starteam.Type)type));
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }

        /// <summary>
        /// The object is adapted through a new ISecurableAdapter on each call before the raw test.
        /// </summary>
        public virtual AccessTestResults AccessTest(
            int userID,
            int permissions,
            ISecurable obj
            )
        {
            try
            {
                return AccessTestResults.Wrap(m_impl.accessTest(userID, permissions, (com.quavavio.starteam.ISecurable)new ISecurableAdapter(obj)));
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }

        /// <summary>
        /// The IsAccessGranted overloads take the same inputs as AccessTest but return only the raw
        /// yes or no, with no wrapped results object.
        /// </summary>
        public virtual bool IsAccessGranted(
            int userID,
            int permissions,
            EffectiveACL acl
            )
        {
            try
            {
                return m_impl.isAccessGranted(userID, permissions, (com.quavavio.starteam.EffectiveACE[])acl);
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }

        public virtual bool IsAccessGranted(
            int userID,
            int permissions,
            ISecurableContainer container,
            Type type
            )
        {
            try
            {
                return m_impl.isAccessGranted(userID, permissions, (com.quavavio.starteam.ISecurableContainer)new ISecurableContainerAdapter(container), (com.quavavio.starteam.Type)type);
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }

        public virtual bool IsAccessGranted(
            int userID,
            int permissions,
            ISecurable obj
            )
        {
            try
            {
                return m_impl.isAccessGranted(userID, permissions, (com.quavavio.starteam.ISecurable)new ISecurableAdapter(obj));
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }

        /// <summary>
        /// The container ACL for a type and the object ACL come back through EffectiveACL.Wrap, so
        /// a null raw result gives null.
        /// </summary>
        public virtual EffectiveACL GetEffectiveContainerACL(
            ISecurableContainer container,
            Type type
            )
        {
            try
            {
                return EffectiveACL.Wrap(m_impl.getEffectiveContainerACL((com.quavavio.starteam.ISecurableContainer)new ISecurableContainerAdapter(container), (com.quavavio.starteam.Type)type));
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }

        public virtual EffectiveACL GetEffectiveACL(
            ISecurable obj
            )
        {
            try
            {
                return EffectiveACL.Wrap(m_impl.getEffectiveACL((com.quavavio.starteam.ISecurable)new ISecurableAdapter(obj)));
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }

        /// <summary>
        /// Discard and Refresh only forward to the raw manager; any Java throwable becomes a thrown
        /// .NET exception.
        /// </summary>
        public virtual void Discard()
        {
            try
            {
                m_impl.discard();
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }

        public virtual void Refresh()
        {
            try
            {
                m_impl.refresh();
            }
            catch (java.lang.Throwable _x)
            {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
            }
        }
    }
}

namespace Elrevia.StarTeam
{
    /// <summary>
    /// Wraps the outcome of an access test: whether it was granted and the matched entries behind
    /// that answer.
    /// </summary>
    public class AccessTestResults : IWrapper
    {
        static AccessTestResults()
        {
            SDKWrapper.Init();
        }

        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }

        public override bool Equals(object obj)
        {
            AccessTestResults other = obj as AccessTestResults;
            return other != null && ((object)m_impl).Equals((object)(com.quavavio.starteam.AccessTestResults)other);
        }

        public override int GetHashCode()
        {
            return ((object)m_impl).GetHashCode();
        }

        public static implicit operator com.quavavio.starteam.AccessTestResults(AccessTestResults arg)
        {
            if (arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.starteam.AccessTestResults m_impl = null;

        public AccessTestResults(com.quavavio.starteam.AccessTestResults impl)
        {
            m_impl = impl;
        }

        public static AccessTestResults Wrap(com.quavavio.starteam.AccessTestResults impl)
        {
            if ((object)impl != null)
            {
                return new AccessTestResults(impl);
            }
            return null;
        }

        /// <summary>
        /// A new MatchedACECollection is built on every read; a null raw explanation gives null.
        /// </summary>
        public MatchedACECollection Explanation
        {
            get
            {
                try
                {
                    return MatchedACECollection.Wrap(m_impl.getExplanation());
                }
                catch (java.lang.Throwable _x)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
                }
            }
        }

        public bool IsGranted
        {
            get
            {
                try
                {
                    return m_impl.isGranted();
                }
                catch (java.lang.Throwable _x)
                {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(_x);
                }
            }
        }
    }
}

namespace Elrevia.StarTeam
{
    /// <summary>
    /// Wraps a raw AclEntry and lets callers read and change its ID-based grant and permission
    /// flags.
    /// </summary>
    public class ACE : IWrapper
    {
        static ACE()
        {
            SDKWrapper.Init();
        }

        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }

        public override bool Equals(object obj)
        {
            ACE other = obj as ACE;
            return other != null && ((object)m_impl).Equals((object)(com.quavavio.starteam.AclEntry)other);
        }

        public override int GetHashCode()
        {
            return ((object)m_impl).GetHashCode();
        }

        public static implicit operator com.quavavio.starteam.AclEntry(ACE arg)
        {
            if (arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.starteam.AclEntry m_impl = null;

        public ACE(com.quavavio.starteam.AclEntry impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// Like XMLException.Wrap, this goes through the shared Wrapper.Wrap and casts the result
        /// to ACE instead of calling the constructor directly.
        /// </summary>
        public static ACE Wrap(com.quavavio.starteam.AclEntry impl)
        {
            if ((object)impl != null)
            {
                return (ACE)Wrapper.Wrap(impl);
            }
            return null;
        }

        /// <summary>
        /// Creates a new raw entry from the given ID and grant flag and wraps it through the
        /// raw-entry constructor.
        /// </summary>
        public ACE(
            int id,
            bool isGranted
            ) : this(new com.quavavio.starteam.AclEntry(
                (int)id,
                (bool)isGranted
                ))
        { }

    /// <summary>
    /// Asks the raw entry whether the given permission value is present.
    /// </summary>
    public virtual bool HasPermission(
        int permission
        )
    {
        try
        {
            return m_impl.hasPermission(permission);
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    public virtual void RemovePermission(
        int permission
        )
    {
        try
        {
            m_impl.removePermission(permission);
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    /// <summary>
    /// AddPermission and RemovePermission change the raw entry itself, so the change is seen
    /// through every wrapper that holds the same raw entry.
    /// </summary>
    public virtual void AddPermission(
        int permission
        )
    {
        try
        {
            m_impl.addPermission(permission);
        }
        catch (java.lang.Throwable _x)
        {
            throw Wrapper.Wrap(_x);
        }
    }

    public int ID
    {
        get
        {
            try
            {
                return m_impl.getID();
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
    }

    /// <summary>
    /// Returns the raw entry's combined permission value as one int.
    /// </summary>
    public int PermissionFlags
    {
        get
        {
            try
            {
                return m_impl.getPermissionFlags();
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
    }

    public bool IsGroupID
    {
        get
        {
            try
            {
                return m_impl.isGroupID();
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
    }

    /// <summary>
    /// The getter and setter both act directly on the raw entry; nothing is stored in the wrapper.
    /// </summary>
    public bool IsGranted
    {
        get
        {
            try
            {
                return m_impl.isGranted();
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
        // The value is sent straight to the raw setGranted, and a Java throwable becomes a thrown
        // .NET exception.
        set
        {
            try
            {
                m_impl.setGranted(
                    (bool)value
                    );
            }
            catch (java.lang.Throwable _x)
            {
                throw Wrapper.Wrap(_x);
            }
        }
    }
    }
}
