namespace Elrevia.StarTeam
{
	using System;
	using Util.JSharp;

	/// <summary>
	/// Describes a tiny unit of a query.  An example query part is the following: "All item, Name, Contains, 'Hello'.  
	/// </summary>
	public class QueryPart : IWrapper
	{
		/// <summary>
		/// SDKWrapper.Init runs once, before any member of this type is first used, so the Java
		/// runtime is ready before any wrapped object is built.
		/// </summary>
		static QueryPart()
		{
			SDKWrapper.Init();
		}

		/// <summary>
		/// Hands the wrapped Java object to the generic unwrapping path, so wrapped values can be
		/// passed straight back into SDK calls.
		/// </summary>
		object IWrapper.Unwrap() => m_impl;

		public override string ToString() => m_impl.ToString();

		public override bool Equals(object obj)
		{
			// The double cast goes through the implicit operator, so equality is decided by the
			// Java object's equals, not by wrapper identity.
			return obj is QueryPart && m_impl.Equals((com.quavavio.starteam.QueryPart) (QueryPart) obj);
		}

		/// <summary>
		/// Taken from the wrapped object so that it agrees with Equals.
		/// </summary>
		public override int GetHashCode() => m_impl.GetHashCode();

		/// <summary>
		/// A null wrapper turns into a null Java reference instead of throwing, so optional
		/// arguments can be passed through unchanged.
		/// </summary>
		public static implicit operator com.quavavio.starteam.QueryPart(QueryPart arg)
		{
			return (arg != null) ? arg.m_impl : null;
		}

		private com.quavavio.starteam.QueryPart m_impl = null;

		/// <summary>
		/// The wrapper keeps this exact Java object, so changes made through either side are seen
		/// by both.
		/// </summary>
		public QueryPart(com.quavavio.starteam.QueryPart impl) => m_impl = impl;

		/// <summary>
		/// Returns null for null, so a missing SDK result stays null and is never wrapped as an
		/// empty object.
		/// </summary>
		public static QueryPart Wrap(com.quavavio.starteam.QueryPart impl)
		{
			return (impl != null) ? new QueryPart(impl) : null;
		}

		/// <summary>
		/// The relation less-than (i.e. &lt;)
		/// </summary>
		public static int REL_LESSTHAN
		{
			get
			{
				try
				{
					// These codes are handed directly to the Java SDK as relation values, so they
					// must keep these exact numbers.
					return 1;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation less-than or equal-to (i.e. &lt;=)
		/// </summary>
		public static int REL_LESSOREQUAL
		{
			get
			{
				try
				{
					return 2;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation equal-to (i.e. ==)
		/// </summary>
		public static int REL_EQUAL
		{
			get
			{
				try
				{
					return 3;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation greater-than-or-equal-to (i.e. &gt;=)
		/// </summary>
		public static int REL_GREATEROREQUAL
		{
			get
			{
				try
				{
					return 4;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation greater-than (i.e. &gt;).
		/// </summary>
		public static int REL_GREATERTHAN
		{
			get
			{
				try
				{
					return 5;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation not-equal-to (i.e. !=)
		/// </summary>
		public static int REL_NOTEQUAL
		{
			get
			{
				try
				{
					return 6;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation Last-# of Days....a fancy way to do (propertyID, REL_GREATEROREQUAL, now - #days)
		/// </summary>
		public static int REL_LASTDAYS
		{
			get
			{
				try
				{
					// Codes 7 and 8 are not defined here; the date relations begin at 9.
					return 9;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation last-# of weeks (refer to doc on REL_LASTDAYS)
		/// </summary>
		public static int REL_LASTWEEKS
		{
			get
			{
				try
				{
					return 10;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation Older-Than-#-days = (propertyID, REL_OLDERDAYS, now-#days)
		/// </summary>
		public static int REL_OLDERDAYS
		{
			get
			{
				try
				{
					return 11;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation OlderThan weeks (refer to doc on REL_OLDERDAYS).
		/// </summary>
		public static int REL_OLDERWEEKS
		{
			get
			{
				try
				{
					return 12;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation for a positive text search, or search that is required to succeed.  The following text is a valid 
		/// <code>
		/// checkIn.setVersionLabel("+addition +method +queryPart");
		/// </code>
		/// </summary>
		public static int REL_TEXTSEARCH
		{
			get
			{
				try
				{
					// The text relations are multiples of 65536 (1, 2 and 3 times), kept apart
					// from the small comparison codes 1 to 12.
					return 65536;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation that states that the right side of the query must start with the specified text.
		/// <code>
		/// checkIn.setRealName("Item");
		/// checkIn.setRealName("Item2");
		/// checkIn.setRealName("TopItem3");
		/// checkIn.setRealName("Item");
		/// QueryPart queryPart = new QueryPart(Query.RealName, SDK.STARTTEXT, "Item", false);
		/// </code>
		/// This queryPart will match "Items" and "Item2", but not TopItem3, since it will do a case-insensitive test and make
		/// sure the item.getName() begins with "Item".
		/// </summary>
		public static int REL_STARTTEXT
		{
			get
			{
				try
				{
					return 131072;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relaltion that states that the right side of query must end with the specified text.
		/// <code>
		/// checkIn.setRealName("Item");
		/// checkIn.setRealName("Item2");
		/// checkIn.setRealName("TopItem3");
		/// checkIn.setRealName("Item");
		/// QueryPart queryPart = new QueryPart(Query.RealName, SDK.ENDTEXT, "Item", false);
		/// </code>
		/// This queryPart will match "Item" and "TopItem3", but not Item2, since it will do a case-insensitive test and make
		/// sure the item.getName() ends with "Item".
		/// </summary>
		public static int REL_ENDTEXT
		{
			get
			{
				try
				{
					return 196608;
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// Creates a QueryPart that matches integers (e.g. for Change request PriorityValue properties).  A comparison
		/// of two integers occurs via standard 2's-Complement java logic.
		/// The parameters are checked and then passed to our default constructor.
		/// </summary>
		/// <param name="value">An integer value</param>
		/// <param name="relation">REL_LESSTHAN</param>
		/// <param name="propertyID">Query.PriorityValue</param>
		public QueryPart(int propertyID, int relation, int value)
		{
			// Any validation of the arguments happens in the Java constructor; its Throwable is
			// not caught or wrapped here.
			m_impl = new com.quavavio.starteam.QueryPart(propertyID, relation, value);
		}

		/// <summary>
		/// Creates a QueryPart that matches doubles.  A comparison
		/// of two integers occurs via standard (left-operand == right%operand) logic.
		/// The parameters are checked and then passed to our default constructor.
		/// </summary>
		/// <param name="value">Any valid double</param>
		/// <param name="relation">Query.REL_LESSTHAN</param>
		/// <param name="propertyID">Query.LongInteger</param>
		public QueryPart(int propertyID, int relation, double value)
		{
			m_impl = new com.quavavio.starteam.QueryPart(propertyID, relation, value);
		}

		/// <summary>
		/// Creates a QueryPart that matches doubles (date format is a double).  A comparison
		/// of two integers occurs performed on either just the date, or the date and time.
		/// The parameters are checked and then passed to our default constructor.
		/// </summary>
		/// <param name="value">Any valid double</param>
		/// <param name="relation">Query.REL_LESSTHAN</param>
		/// <param name="propertyID">Query.ModifiedTime</param>
		/// <param name="ignoreTime">boolean</param>
		public QueryPart(int propertyID, int relation, double value, bool ignoreTime)
		{
			m_impl = new com.quavavio.starteam.QueryPart(propertyID, relation, value, ignoreTime);
		}

		/// <summary>
		/// Creates a QueryPart that matches OLE Dates (date format is a double).  A comparison
		/// of two integers occurs performed on either just the date, or the date and time.
		/// The parameters are checked and then passed to our default constructor.
		/// </summary>
		/// <param name="value"> a java.util.Date</param>
		/// <param name="relation">Query.REL_LESSTHAN</param>
		/// <param name="propertyID">Query.ModifiedTime</param>
		/// <param name="ignoreTime">boolean</param>
		public QueryPart(int propertyID, int relation, System.DateTime value, bool ignoreTime)
		{
			// The DateTime is adapted to the SDK's OLE date type, so the value the SDK holds is
			// that converted date, not the DateTime itself.
			m_impl = new com.quavavio.starteam.QueryPart(propertyID, relation,
				(com.quavavio.util.OLEDate) (new Util.OLEDateAdapter(value)), ignoreTime);
		}

		/// <summary>
		/// Creates a QueryPart that matches strings.  A comparison
		/// of two integers occurs via standard comparison logic.
		/// The parameters are checked and then passed to our default constructor.
		/// </summary>
		/// <param name="value">Any valid string</param>
		/// <param name="relation">Query.REL_LESSTHAN</param>
		/// <param name="propertyID">Query.RealName</param>
		/// <param name="caseSensitive">flag to indicate if the text search is case-sensitive</param>
		public QueryPart(int propertyID, int relation, string value, bool caseSensitive)
		{
			m_impl = new com.quavavio.starteam.QueryPart(propertyID, relation, value, caseSensitive);
		}

		/// <summary>
		/// Creates a QueryPart that matches byte[]s.  This is useful for defining ModifiedTime and CreatedTime queries.
		/// The parameters are checked and then passed to our default constructor.
		/// </summary>
		/// <param name="value">Any valid string</param>
		/// <param name="relation">Query.REL_LESSTHAN</param>
		/// <param name="propertyID">Query.RealName</param>
		public QueryPart(int propertyID, int relation, byte[] value)
		{
			// .NET byte is unsigned and Java byte is signed, so the array goes through an sbyte
			// adapter before it reaches the SDK.
			m_impl = new com.quavavio.starteam.QueryPart(propertyID, relation,
				(sbyte[]) (new SByteArrayAdapter(value)));
		}

		/// <summary>
		/// Creates a QueryPart that matches int[]'s.  This is useful for propertyID's such as Query.AssignedToID, which
		/// is based on a User.getID() in the array.  Here is an example FilterRule:
		/// QueryPart queryPart = new QueryPart(Query.AssignedID, REL_CONTAINS, applicationContext.getUserAccount().getID());
		/// The parameters are checked and then passed to our default constructor.
		/// </summary>
		/// <param name="value"> A valid array of IDs</param>
		/// <param name="relation">Query.REL_LESSTHAN</param>
		/// <param name="propertyID">Query.RealName</param>
		public QueryPart(int propertyID, int relation, int[] value)
		{
			m_impl = new com.quavavio.starteam.QueryPart(propertyID, relation, value);
		}

		/// <summary>
		/// This method is designed to answer the question:  "Does the argument value match the query?" in a very general way.
		/// If a number is passed in, then we see if it matches per the rules defined with the constructor.
		/// </summary>
		public virtual bool EvaluateAgainst(object value)
		{
			try
			{
				// A wrapped argument is unwrapped first so the Java side can compare its own
				// types; any other value is passed through as given.
				return m_impl.evaluateAgainst(Wrapper.Unwrap(value));
			}
			catch (java.lang.Throwable exc)
			{
				throw Wrapper.Wrap(exc);
			}
		}

		/// <summary>
		/// This method should be used to evaluate a query against an item.  If the item matches, then it returns true.  If
		/// the item does not match, or the item cannot answer questions regarding a particular property, it will
		/// returns false.
		/// </summary>
		/// <param name="item">Item</param>
		public virtual bool Evaluate(Item item)
		{
			try
			{
				// The implicit conversion on Item unwraps the argument for the Java call.
				return m_impl.evaluate((com.quavavio.starteam.Item) item);
			}
			catch (java.lang.Throwable exc)
			{
				throw Wrapper.Wrap(exc);
			}
		}

		/// <summary>
		/// The returned QueryPart has not been initialized with a view, so you can not do a query.
		/// </summary>
		/// <returns>QueryPart</returns>
		public virtual QueryPart CopyQueryPart()
		{
			try
			{
				// Wrap keeps a null result from the SDK as null.
				return Wrap(m_impl.copyQueryPart());
			}
			catch (java.lang.Throwable exc)
			{
				throw Wrapper.Wrap(exc);
			}
		}

		/// <summary>
		/// The propertyID used to test an item
		/// </summary>
		public int PropertyID
		{
			get
			{
				try
				{
					return m_impl.getPropertyID();
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}

			set
			{
				try
				{
					m_impl.setPropertyID(value);
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The relation or operator to use when testing the item's behavior for the specific propertyID using the specified value
		/// </summary>
		public int Relation
		{
			get
			{
				try
				{
					return m_impl.getRelation();
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}

			set
			{
				try
				{
					m_impl.setRelation(value);
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The time on either side of the query can be ignored.  For example, a question might be about 
		/// <code>"Newly posted items</code> as in Project.getNewItems means all Items posted after the specified
		/// time stored in the SDK internally for the view.  That only matters down to the minute, and so Project.getNewItems
		/// calls the following:
		/// queryPart.setIgnoreTime(true);
		/// </summary>
		public bool IsIgnoreTime
		{
			get
			{
				try
				{
					return m_impl.isIgnoreTime();
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}

			set
			{
				try
				{
					m_impl.setIgnoreTime(value);
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// The value that will be evaluated against an Item passed into the evaluate method.
		/// </summary>
		public object Value
		{
			get
			{
				try
				{
					// The raw Java value is wrapped again so callers get the .NET-side type
					// wherever a wrapper for it exists.
					return Wrapper.Wrap(m_impl.getValue());
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		/// <summary>
		/// Flag to indicate if the text search is case-sensitive 
		/// </summary>
		public bool IsIgnoreCase
		{
			// Despite the summary, this property reports whether case is ignored; true means the
			// search is not case-sensitive.
			get
			{
				try
				{
					return m_impl.isIgnoreCase();
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}

			set
			{
				try
				{
					m_impl.setIgnoreCase(value);
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}

		public string DebugString
		{
			get
			{
				try
				{
					return m_impl.toDebugString();
				}
				catch (java.lang.Throwable exc)
				{
					throw Wrapper.Wrap(exc);
				}
			}
		}
	}
}
