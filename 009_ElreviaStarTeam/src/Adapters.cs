using System;
using com.quavavio.util;
using com.quavavio.starteam;
using java.lang;
using java.util;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;

namespace Elrevia.StarTeam
{
	/// <summary>
	/// Provide a container which adapts between <code>com.quavavio.starteam.Items</code>
	/// and <code>ItemCollection</code>, in either direction.
	/// </summary>
	[System.Obsolete("Use ArrayAdapter derivatives in place of JDK and JCompat adapters")]
	public class ItemsAdapter : com.quavavio.starteam.Items
	{
		private com.quavavio.starteam.Items m_in = null;
		private ItemCollection m_out = null;

		public ItemsAdapter(com.quavavio.starteam.Items impl)
		{
			this.m_in = impl;
			// Built from the Java side, the .NET view wraps the same Java list, so nothing is
			// copied.
			this.m_out = new ItemsAdapter.Wrapper(impl);
		}
		public ItemsAdapter(ItemCollection impl)
		{
			this.m_out = impl;
			// Built from the .NET side, the Java view reads the .NET collection live, so later
			// edits to it show through.
			this.m_in = new ItemsAdapter.Unwrapper(impl);
		}
		public static implicit operator ItemCollection(ItemsAdapter arg)
		{
			// A null adapter converts to a new empty collection rather than null, so callers can
			// always enumerate the result.
			return (arg != null) ? arg.m_out : new ItemCollection();
		}

		public com.quavavio.starteam.Item getAt(int index)
		{
			// The Java contract is kept here: an adapter with no source reports an index error
			// with the Java exception type, not a .NET one.
			if(m_in != null) 
				return m_in.getAt(index);
			else
				throw new java.lang.IndexOutOfBoundsException();
		}

		public int size()
		{
			// An adapter with no source reports size 0, which matches the Java exception raised by
			// getAt for any index.
			if(m_in != null) 
				return m_in.size();
			else
				return 0;
		}

		class Wrapper : ItemCollection
		{
			com.quavavio.starteam.Items m_impl = null;

			public Wrapper(com.quavavio.starteam.Items impl)
			{
				m_impl = impl;
			}
			protected override int _GetImplElementCount()
			{
				return (m_impl != null) ? m_impl.size() : 0;
			}
			protected override object _GetImplElementAt(int i)
			{
				// Each element is wrapped on access, so every read returns a new .NET Item around
				// the same Java item.
				if(m_impl != null)
					return Item.Wrap((com.quavavio.starteam.Item)m_impl.getAt(i));
				else
					throw new System.ArgumentOutOfRangeException();
			}
		}
		class Unwrapper : com.quavavio.starteam.Items
		{
			ItemCollection m_impl = null;

			public Unwrapper(ItemCollection impl)
			{
				m_impl = impl;
			}
			public com.quavavio.starteam.Item getAt(int index)
			{
				// This casts the stored .NET element to the Java item type, so every element must
				// convert to com.quavavio.starteam.Item.
				if(m_impl != null)
					return (com.quavavio.starteam.Item)m_impl[index];
				else
					throw new java.lang.IndexOutOfBoundsException();
			}
			public int size()
			{
				return (m_impl != null) ? m_impl.Count : 0;
			}
		}
	}


	/// <summary>
	/// Adapts a keyword between the <code>Keyword</code> interface and
	/// <code>com.quavavio.starteam.Keyword</code>, in either direction.
	/// </summary>
	public class KeywordAdapter : Keyword, com.quavavio.starteam.Keyword
	{	
		private com.quavavio.starteam.Keyword m_in = null;
		private Keyword m_out = null;

		public KeywordAdapter(com.quavavio.starteam.Keyword arg)
		{
			this.m_in = arg;
			this.m_out = new KeywordAdapter.Wrapper(arg);
		}
		public KeywordAdapter(Keyword arg)
		{
			this.m_in = new KeywordAdapter.Unwrapper(arg);
			this.m_out = arg;
		}

		/// <summary>
		/// Calls through the .NET interface go to m_out and calls through the Java interface go to
		/// m_in. Both paths end at the one keyword passed to the constructor, whichever side it
		/// came from.
		/// </summary>
		string Keyword.Expand(string linePrefix, string eol, bool expand)
		{
			return this.m_out.Expand(linePrefix,eol,expand);
		}
		bool Keyword.Matches(string line, int start, int[] endPos)
		{
			return this.m_out.Matches(line,start,endPos);
		}
		bool Keyword.IsMultiLine
		{
			get { return this.m_out.IsMultiLine; }
		}
		string Keyword.XMLString
		{
			get { return this.m_out.XMLString; }
		}
		string Keyword.Name
		{
			get {	return this.m_out.Name; }
		}
		bool Keyword.StopExpanding
		{
			get { return this.m_out.StopExpanding; }
		}
		string Keyword.Value
		{
			get { return this.m_out.Value; }
		}
    
		/// <summary>
		/// Java-side calls are forwarded to m_in: either the original Java keyword or an Unwrapper
		/// around a .NET one.
		/// </summary>
		string com.quavavio.starteam.Keyword.expand(string linePrefix, string eol, bool expand)
		{
			return this.m_in.expand(linePrefix,eol,expand);
		}
		bool com.quavavio.starteam.Keyword.matches(string line, int start, int[] endPos)
		{
			return this.m_in.matches(line,start,endPos);
		}
		bool com.quavavio.starteam.Keyword.multiLine()
		{
			return this.m_in.multiLine();
		}
		string com.quavavio.starteam.Keyword.toXMLString()
		{
			return this.m_in.toXMLString();
		}
		string com.quavavio.starteam.Keyword.getName()
		{
			return this.m_in.getName();
		}
		bool com.quavavio.starteam.Keyword.stopExpanding()
		{
			return this.m_in.stopExpanding();
		}
		string com.quavavio.starteam.Keyword.getValue()
		{
			return this.m_in.getValue();
		}

		/// <summary>
		/// Presents a Java keyword through the .NET Keyword interface, one method at a time.
		/// </summary>
		class Wrapper : Keyword
		{
			com.quavavio.starteam.Keyword m_arg = null;

			public Wrapper(com.quavavio.starteam.Keyword arg)
			{
				m_arg = arg;
			}

			public string Expand(string linePrefix, string eol, bool expand) 
			{ 
				return m_arg.expand(linePrefix,eol,expand); 
			}
			public bool Matches(string line, int start, int[] endPos) 
			{ 
				return m_arg.matches(line,start,endPos); 
			}
			public bool IsMultiLine 
			{ 
				get { return m_arg.multiLine(); } 
			}
			public string XMLString 
			{ 
				get { return m_arg.toXMLString(); } 
			}
			public string Name 
			{ 
				get { return m_arg.getName(); } 
			}
			public bool StopExpanding 
			{ 
				get { return m_arg.stopExpanding(); } 
			}
			public string Value 
			{ 
				get { return m_arg.getValue(); } 
			}
		}
    
		/// <summary>
		/// Presents a .NET keyword through the Java Keyword interface, so it can be handed to the
		/// Java library.
		/// </summary>
		class Unwrapper : com.quavavio.starteam.Keyword
		{
			Keyword m_arg = null;

			public Unwrapper(Keyword arg)
			{
				m_arg = arg;
			}
			public string expand(string linePrefix, string eol, bool expand) 
			{ 
				return m_arg.Expand(linePrefix,eol,expand); 
			}
			public bool matches(string line, int start, int[] endPos) 
			{
				return m_arg.Matches(line,start,endPos); 
			}
			public bool multiLine() 
			{ 
				return m_arg.IsMultiLine; 
			}
			public string toXMLString() 
			{ 
				return m_arg.XMLString; 
			}
			public string getName() 
			{ 
				return m_arg.Name; 
			}
			public bool stopExpanding() 
			{ 
				return m_arg.StopExpanding; 
			}
			public string getValue() 
			{ 
				return m_arg.Value; 
			}
		}
	}

   /// <summary>
   /// KeywordCollection represents a collection of Keyword objects.
   /// </summary> 
   public class KeywordCollection : Elrevia.StarTeam.Util.ArrayAdapter, Elrevia.StarTeam.Util.JSharp.IWrapper
   {
      /// <summary>
      /// One zero-length array is shared by every empty collection. It has no slots, so no
      /// collection can write into it.
      /// </summary>
      private static com.quavavio.starteam.Keyword[] EMPTY = new com.quavavio.starteam.Keyword[0];

      private com.quavavio.starteam.Keyword[] m_impl = EMPTY;

      /// <summary>
      /// If expressly construct, this KeywordCollection will be empty. 
      /// </summary>
      public KeywordCollection() { }

      /// <summary>
      /// Construct a new KeywordCollection from an array of Keyword objects.
      /// </summary>
      /// <param name="impl">the array of Keyword objects</param>
      public KeywordCollection(com.quavavio.starteam.Keyword[] impl)
      {
         // A null array keeps the shared empty array, so the count is 0 rather than a null
         // dereference.
         if (impl != null)
				m_impl = impl;
      }

      /// <summary>
      /// Construct a new KeywordCollection from an existing KeywordCollection.
      /// </summary>
      /// <param name="collection">the KeywordCollection to copy from</param>
      public KeywordCollection(KeywordCollection collection) : base(collection) { }

      /// <summary>
      /// Construct a new KeywordCollection from an array of Keyword.
      /// </summary>
      /// <param name="array">a Keyword array</param>
      public KeywordCollection(Keyword[] array) : base(array) { }

      /// <summary>
      /// For internal use. (Wrap a com.starteam type)
      /// </summary>
      /// <param name="impl">STUnobject</param>
      public static KeywordCollection Wrap(com.quavavio.starteam.Keyword[] impl)
      {
         // Unlike the constructor, Wrap maps a null array to a null collection, not an empty one.
         return (impl != null) ? new KeywordCollection(impl) : null;
      }

      #region Abstract overrides
      protected override int _GetImplElementCount()
      {
         return m_impl.Length;
      }
      protected override object _GetImplElementAt(int i)
      {
         // Every read of an element from the Java array makes a new KeywordAdapter, so two reads
         // of the same index give two different adapter objects around the same keyword.
         return new KeywordAdapter(m_impl[i]);
      }
      protected override object _GetValidElement(object obj)
      {
         // Elements added from .NET must be Keyword instances; any other object fails the cast
         // with InvalidCastException.
         return (Keyword)obj;
      }
      #endregion

      #region IWrapper
      object IWrapper.Unwrap()
      {
         // This goes through the implicit operator below, so unwrapping a modified collection
         // rebuilds and caches the Java array first.
         return (com.quavavio.starteam.Keyword[]) this;
      }
      #endregion

      #region Implicit Operators
      /// <summary>
      /// Cast from a KeywordCollection to a com.quavavio.starteam.Keyword[] type.
      /// </summary>
      /// <param name="arg0">KeywordCollection to be cast.</param>
      /// <returns>Destination type.</returns>
      public static implicit operator com.quavavio.starteam.Keyword[](KeywordCollection arg)
      {
			// The cached Java array is rebuilt only after the .NET list has changed. Each element
			// is wrapped in a new KeywordAdapter so the Java side sees a
			// com.quavavio.starteam.Keyword. Clearing Modified lets later casts return the same
			// array until the next edit. For example, after adding three keywords to an empty
			// collection, the next cast builds a new array of length 3.
			if (arg.Modified)
			{
				arg.m_impl = new com.quavavio.starteam.Keyword[arg.Count];
				for(int i = 0; i < arg.Count; i++)
				{
					arg.m_impl[i] = new KeywordAdapter(arg[i]);
				}
				arg.Modified = false;
			}
			return arg.m_impl;
      }

      /// <summary>
      /// Cast from a KeywordCollection to a Keyword[] type.
      /// </summary>
      /// <param name="arg0">KeywordCollection to be cast.</param>
      /// <returns>Destination type.</returns>
      public static implicit operator Keyword[](KeywordCollection arg)
      {
         // Each cast allocates a fresh .NET array, so writes to it never reach the collection.
         Keyword[] arr = new Keyword[arg.Count];
         arg.CopyTo(arr,0);
         return arr;
      }
      #endregion

			/// <summary>
			/// Copies all of the elements of this collection to the Keyword array provided.
			/// </summary>
			/// <param name="array">The array to contain the copy of the collection.</param>
			/// <param name="index">An index in this collection at which the copy will begin.</param>
			public void CopyTo(Keyword[] array, int index)
			{
				((System.Collections.ICollection)this).CopyTo((System.Array)array,index);
			}

      #region Operations
      /// <summary>
      /// Access the Keyword element at the given index (0 relative).
      /// Using this operator will expose new elements that were replaced when the
      /// unmanaged array was resized.
      /// </summary>
      new public Keyword this[int index]
      {
         set { this.SetAt(index, value); }
         get { return (Keyword)this.GetAt(index); }
      }

      #region IList impl

      /// <summary>
      /// Add a new Keyword to the end of the current list.
      /// </summary>
      /// <remarks>
      /// If the value passed in is a null reference, an ArgumentException is thrown.
      /// </remarks>
      /// <param name="value">Keyword to add.</param>
      /// <exception cref="System.ArgumentException">
      ///   If the value passed is a null reference.
      /// </exception>
      public int Add(Keyword value) { return ((System.Collections.IList)this).Add(value); }

      /// <summary>
      /// Determines whether the current collection contains a specific Keyword.
      /// </summary>
      /// <param name="value">Keyword to search for.</param>
      /// <returns>
      /// true if the Keyword is found in the collection; 
      /// otherwise false.
      /// </returns>
      public bool Contains(Keyword value) { return ((System.Collections.IList)this).Contains(value); }

      /// <summary>
      /// Gets the index of the first occurrence of the given Keyword, where the 
      /// index is 0 relative.
      /// </summary>
      /// <param name="value">The Keyword to find.</param>
      /// <returns>
      /// An index within the current collection relative to the first 
      /// element if the Keyword is found; otherwise, -1.
      /// </returns>
      public int IndexOf(Keyword value) { return ((System.Collections.IList)this).IndexOf(value); }

      /// <summary>
      /// Inserts the provided Keyword into the current list at the given index.
      /// </summary>
      /// <param name="index">
      /// Zero-based index of the position where the Keyword will be inserted.
      /// </param>
      /// <param name="value">The Keyword to insert.</param>
      public void Insert(int index, Keyword value) { ((System.Collections.IList)this).Insert(index, value); }

      /// <summary>
      /// Removes the first occurrences of the given Keyword from the current collection.
      /// </summary>
      /// <param name="value">Keyword to remove.</param>
      public void Remove(Keyword value) { ((System.Collections.IList)this).Remove(value); }
      #endregion IList

      /// <summary>
      /// Concatenate a KeywordCollection to the end of this collection.
      /// </summary>
      /// <param name="collection">
      /// A collection of Keyword objects to concatenate.
      /// </param>
      public KeywordCollection Append(KeywordCollection collection)
      {
         base.Append(collection);
         return this;
      }

      /// <summary>
      /// Concatenate a Keyword[] to the end of this collection.
      /// </summary>
      /// <param name="array">
      /// An array of Keyword objects to concatenate to this collection.
      /// </param>
      public KeywordCollection Append(Keyword[] array)
      {
         base.Append(array);
         return this;
      }

      /// <summary>
      /// Sort the items in the collection using the specified comparer.
      /// </summary>
      /// <param name="comparer">
      /// Instance of IComparer which is used to perform the sort.
      /// </param>
      public KeywordCollection Sort(System.Collections.IComparer comparer)
      {
         base.Sort(comparer);
         return this;
      }

      /// <summary>
      /// Reverse the items in the collection.
      /// </summary>
      public KeywordCollection Reverse()
      {
         base.Reverse();
         return this;
      }

      /// <summary>
      /// Find the first Keyword whose name matches the given name.
      /// </summary>
      /// <param name="name">The name to match.</param>
      /// <param name="bIgnoreCase">
      /// If true name comparison will be case insensitive.
      /// If false it will be case sensitive.
      /// </param>
      /// <returns>
      /// The first matching element.
      /// If no matching element is found, returns null.
      /// </returns>
      public Keyword FindByName(string name, bool bIgnoreCase)
      {
         foreach(Keyword i in this)
         {
				// String.Compare treats a null Name as less than any string and equal to another
				// null. A null name therefore matches only keywords whose Name is null.
				if(System.String.Compare(i.Name, name, bIgnoreCase) == 0)
               return i;
         }
         return null;
      }

      /// <summary>
      /// Access the first Keyword with the given name; comparison is case-sensitive.
      /// </summary>
      public Keyword this[string name]
      {
         // The indexer is always case-sensitive; call FindByName to match without case.
         get { return FindByName(name,false); }
      }

      class CompareByName : System.Collections.IComparer
      {
         private bool m_bIgnoreCase = false;
         
         public CompareByName(bool bIgnoreCase) 
         {
            m_bIgnoreCase=bIgnoreCase;
         }
         public int Compare(System.Object x, System.Object y) 
         {
            string sX = ((Keyword)x).Name;
            string sY = ((Keyword)y).Name;
            // Ordering follows String.Compare for the current culture, with case ignored only when
            // the flag is set.
            return System.String.Compare(sX,sY,m_bIgnoreCase);
         }
      }     
      /// <summary>
      /// Sort the collection by the name of the Keyword.
      /// </summary>
      public KeywordCollection SortByName(bool bIgnoreCase)
      {
			this.Sort(new KeywordCollection.CompareByName(bIgnoreCase));
         return this;
      }

      #endregion
	}

	/// <summary>
	/// Reads lines from a source and expands keywords in them.
	/// </summary>
	public class KeywordReader : Elrevia.StarTeam.Util.LineProcessor
	{
		#region Adapter Pattern

		/// <summary>
		/// Converting back gives the Java reader this wrapper was built around, and null maps to
		/// null.
		/// </summary>
		public static implicit operator com.quavavio.starteam.KeywordReader(KeywordReader arg)
		{
			return (arg != null) ? arg.m_impl : null;
		}

		#endregion

		private com.quavavio.starteam.KeywordReader m_impl = null;
		/// <summary>
		/// The same Java reader is passed to LineProcessor and kept here, so both layers read from
		/// one underlying stream.
		/// </summary>
		public KeywordReader(com.quavavio.starteam.KeywordReader impl) : base(impl)
		{
			this.m_impl = impl;
		}

		public static KeywordReader Wrap(com.quavavio.starteam.KeywordReader impl)
		{
			// A null Java reader yields a null wrapper rather than a wrapper around null.
			return (impl != null) ? new KeywordReader(impl) : null;
		}

		/// <summary>
		/// Create a new KeywordReader that reads line from another LineReader and
		/// expands the keywords on the fly.
		/// </summary>
		/// <param name="source">The input source.</param>
		/// <param name="keywords">The keywords to expand.</param>
		/// <param name="expand">Whether to expand or not.</param>
		public KeywordReader(Elrevia.StarTeam.Util.LineReader source, KeywordCollection keywords, bool expand) :
			this(new com.quavavio.starteam.KeywordReader((com.quavavio.util.LineReader)source, (com.quavavio.starteam.Keyword[])keywords, expand)) {}
	}
}
