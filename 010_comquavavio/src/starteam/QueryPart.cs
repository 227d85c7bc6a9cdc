using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{

	/// <summary>	<B>QueryPart</B> models a single comparison for a server-side query.
	/// </summary>
	/// <remarks>	<B>QueryPart</B> models a single comparison for a server-side query.
	/// 
	/// 	<P>	Full StarTeam queries are composed of one or more <B>QueryParts</B>
	/// 	using the boolean operations {AND, OR, NOT}. By themselves,
	/// 	<B>QueryParts</B> are simple relational comparisons
	/// 	of the form:
	/// 	<P><CENTER><CODE><I>property</I>
	/// 	&nbsp;&nbsp;<I>relation-operator</I>&nbsp;&nbsp;<I>value</I></CODE></CENTER><P>
	/// 	
	/// 	e.g. <B><CODE>Code Page == 1252</CODE></B>
	/// 	
	/// 	<P>	Primitive StarTeam queries are text strings of the form:
	/// 	<P><CENTER><CODE>(<I>propertyID</I>
	/// 	&nbsp;&nbsp;<I>relation-operator</I>&nbsp;&nbsp;<I>value</I>) [&nbsp;&amp;&amp; (...)] [
	/// 	&nbsp;&nbsp;<I>boolean</I>&nbsp;&nbsp; (...)]</CODE></CENTER><BR>
	/// 	
	/// 	e.g. <B><CODE>(0xB == 1252) AND ((0xC &lt;
	/// 	1) || (0x10 CONTAINS "Pie"))</CODE></B><P>
	/// 	
	/// 	<P>	The server internally compiles this string query form into an
	/// 	object structure consisting similar to:
	/// 	<P><CENTER><CODE>obj := Query.new(Query.Bool.AND,
	/// 	QueryPart.new?(<I>property, relation-op, value</I>),
	/// 	Query.new(Query.Bool.OR,
	/// 	QueryPart.new?(<I>property, relation-op,
	/// 	value</I>),
	/// 	QueryPart.new?(<I>property, relation-op,
	/// 	value</I>)))</CODE></CENTER><P>
	/// 	
	/// 	<P>	The entire combined query is then applied to the server's view list,
	/// 	one item at a time. In the above example, for each item, the server would
	/// 	logically "AND" (<TT>Query.Bool.AND)</TT>, the truth of "<CODE>Code Page
	/// 	== 1252</CODE>" (<TT>QueryPart.new?</TT>) with the logical "OR"
	/// 	(<TT>Query.Bool.AND</TT>) of "<CODE>Comment != 1</CODE>" or
	/// 	"<CODE>Comment CONTAINS "Pie"</CODE>". When the complete
	/// 	query is true for an item, that item (not the whole view) is returned to
	/// 	the user.
	/// 	
	/// 	<H5>Relational Operators</H5><P>
	/// 	
	/// 	<P>	The following relation-ops are valid for querying all basic types of
	/// 	StarTeam objects (binary, boolean, integer, etc.):
	/// 	<P><CENTER>
	/// 	<TABLE BORDER COLS=4 WIDTH="20%" BORDERCOLOR="#000000" >
	/// 		<CAPTION ALIGN=BOTTOM><B>Relational Operators</B></CAPTION>
	/// 
	/// 		<TR>
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><CODE><B>value &lt; item value</B></CODE></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><CODE>(<B>value == item value</B>)</CODE></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><CODE>(<B>value != item value</B>)</CODE></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><CODE><B>value
	/// 			&gt; item value</B></CODE></NOBR></TD>
	/// 		</TR>
	/// 
	/// 		<TR>
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><CODE><B>value
	/// 			&lt;= item value</B></CODE></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><CODE>N/A</CODE></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><CODE>N/A</CODE></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><CODE><B>value
	/// 			&gt;= item value</B></CODE></NOBR></TD>
	/// 		</TR>
	/// 	</TABLE>
	/// 	
	/// 	<P></CENTER><P>	The two relations <CODE>(<B>value &lt;=
	/// 	item value</B>)</CODE> and <CODE>(<B>value &gt;= item
	/// 	value</B>)</CODE> do not appear in the text query syntax because their
	/// 	operations may be mimiced by <CODE>AND</CODE> and <CODE>OR</CODE>
	/// 	<TT>QueryPart</TT> combinations. <P>
	/// 	
	/// 	<DL>
	/// 		<DD><B>NOTE:  </B><CODE>value</CODE> is always the first operand
	/// 		in the relational operator.  For example, <MON>"ID &lt; 10"</MON>
	/// 		means "select all items whose ID is less than 10."  Similarly,
	/// 		"MODIFIED_TIME == LAST_UPDATE" is the same expression and result as
	/// 		"LAST_UPDATE == MODIFIED_TIME".
	/// 		<BR><BR>
	/// 	</DL>
	/// 	
	/// 	<H5>Querying Dates and Times</H5>
	/// 	<P>
	/// 	<P>	The following relational operators may used for "recency"
	/// 	comparisons (the <CODE>value</CODE> is the number of days/weeks ago
	/// 	from the present moment):
	/// 	<P><CENTER>
	/// 	<TABLE BORDER COLS=2 WIDTH="12%" BORDERCOLOR="#000000" >
	/// 		<CAPTION ALIGN=BOTTOM><B>"Recency" Relational Operators</B></CAPTION>
	/// 
	/// 		<TR>
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><B><CODE>REL_LASTDAYS</CODE></B></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><B><CODE>REL_OLDERDAYS</CODE></B></NOBR></TD>
	/// 		</TR>
	/// 
	/// 		<TR>
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><B><CODE>REL_LASTWEEKS</CODE></B></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><B><CODE>REL_OLDERWEEKS</CODE></B></NOBR></TD>
	/// 		</TR>
	/// 	</TABLE>
	/// 	
	/// 	<P></CENTER><P>	The primitive query syntax for these "recency" relations is, e.g.
	/// 	<P><CENTER><CODE>(<I>MODIFIED_TIME</I>
	/// 	&nbsp;last_days&nbsp;<I><B>n</B></I>)
	/// 	&nbsp;OR&nbsp;(<I>MODIFIED_TIME</I>
	/// 	&nbsp;last_weeks&nbsp;<I><B>n</B></I>)</CODE>
	/// 	<P> or <P>
	/// 	<CODE>(<I>MODIFIED_TIME</I>
	/// 	&nbsp;older_days&nbsp;<I><B>n</B></I>)
	/// 	&nbsp;AND&nbsp;(<I>MODIFIED_TIME</I>
	/// 	&nbsp;older_weeks&nbsp;<I><B>n</B></I>)</CODE></CENTER><P>
	/// 	
	/// 	<DL>
	/// 		<DD><B>NOTE:  </B>In a query for recently-changed objects,
	/// 		<TT>MODIFIED_TIME</TT> is usually what you want to
	/// 		check. See below for a discussion of using time comparisons in
	/// 		queries. <BR><BR>
	/// 	</DL>
	/// 	
	/// 	<H5>Relational Operators for Equality and Inequality</H5>
	/// 	
	/// 	<P>	For queries that compare (<CODE><I>text</I> == <I>text</I></CODE>)
	/// 	and (<CODE><I>text</I> CONTAINS <I>text</I></CODE>), three additional
	/// 	relations exist:
	/// 	<P><CENTER>
	/// 	<TABLE BORDER COLS=3 WIDTH="20%" BORDERCOLOR="#000000" >
	/// 		<CAPTION ALIGN=BOTTOM><B>Relational Operators for Text Comparisons</B></CAPTION>
	/// 
	/// 		<TR>
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><B><CODE>REL_TEXTSEARCH</CODE></B></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><B><CODE>REL_STARTTEXT</CODE></B></NOBR></TD>
	/// 
	/// 			<TD VALIGN=TOP WIDTH="25%"><NOBR><B><CODE>REL_ENDTEXT</CODE></B></NOBR></TD>
	/// 		</TR>
	/// 	</TABLE>
	/// 	
	/// 	<P><P></CENTER>
	/// 	
	/// 	<P>	These text comparison relations may be used with the following
	/// 	relations instead of their "
	/// 	<CODE>==</CODE>" (<B><CODE>REL_EQUAL</CODE></B>) and "
	/// 	<CODE>!=</CODE>" (<B><CODE>REL_NOTEQUAL</CODE></B>)
	/// 	equivalents to provide more general text searches against the server.
	/// 	<B><CODE>REL_TEXTSEARCH</CODE></B>, for example, is equivalent to using
	/// 	"<CODE>CONTAINS</CODE>" in the text query syntax.  <B><CODE>REL_STARTTEXT</CODE></B> is
	/// 	equivalent to using "<CODE>STARTSWITH</CODE>", and
	/// 	<B><CODE>REL_ENDTEXT</CODE></B> is equivalent to using "<CODE>ENDSWITH</CODE>".
	/// 	<P>
	/// 	
	/// 	<H5>Querying Object Reference Lists</H5>
	/// 	<P>
	/// 	<P>	The StarTeam application manages a number of object lists for various
	/// 	StarTeam objects: For example, Change Request objects have a "Set
	/// 	Requests" list, and Configuration objects have a "Revised Artifacts" list.
	/// 	Such lists are themselves StarTeam data objects, and can be queried
	/// 	<I>against</I> the objects that they contain.  See Appendix C: List
	/// 	and Association Properties, in the StarTeam SDK
	/// 	documentation, for descriptions of the types and usage of lists with each
	/// 	kind of StarTeam object.
	/// 	<P>
	/// 	
	/// 	<P>	Because all lists may be regarded as some type of sequence, the
	/// 	queries against the contents of list properties are practically the same
	/// 	as the relational operations described above. The only subtle difference
	/// 	for list-based queries is that a list containing the same members, but
	/// 	where the members are in a different order, is <I>not</I> equivalent; such
	/// 	list sets compare "less than" or "greater than" in the unequal cases.
	/// 	Text-based relations like "<TT>REL_STARTTEXT</TT>" and
	/// 	"<TT>REL_TEXTSEARCH</TT>" do not function for list-based queries.
	/// 	<P></CENTER>
	/// 	<H5>Detailed Discussion: Querying Object Relationships</H5>
	/// 	<P>
	/// 	
	/// 	<P>	There are only three basic ways to relate one object to another
	/// 	&#40;this assumes that the relationship behaves in a way where the effect of
	/// 	"A to B" is the same as the effect of "B to A"&#41;:
	/// 	<OL>
	/// 		<LI>There is a list property for an object named <TT>X</TT> in which the object having
	/// 		a member named <TT>Y</TT>, with respect to the list <TT>X</TT>,
	/// 		<I>contains</I> the list member <TT>Y</TT>.
	/// 		
	/// 		<P>	For example: The Configuration property "Revised Artifacts"
	/// 		is a sequenced list of <TT>integers</TT>, but the items in the list
	/// 		are also the <CODE>ITEM_IDs</CODE> of Artifact objects.  Therefore,
	/// 		we can say that the Artifact objects are "[r]evised in" the
	/// 		Configuration object.  In reverse, we could also say that the
	/// 		Configuration object was the baseline release when an Artifact was
	/// 		changed.
	/// 		
	/// 		<P>	The semantics of this relationship type are the same for all
	/// 		object-list relationships:  An <CODE>integer</CODE> object ID in a
	/// 		list means the the integer represents an object <I>contained</I>
	/// 		with respect to that list.
	/// 		
	/// 		<P>	Lists always have one pseudo property named "Count."  The
	/// 		"Count" property is a <CODE>binary</CODE> object, although its
	/// 		value type is an <CODE>integer</CODE>:  For example, if object
	/// 		<TT>X</TT> has property <TT>Y</TT>, then the pseudo property
	/// 		<TT>Y.size</TT> is the the length of the list in <TT>X</TT>
	/// 		property <TT>Y</TT>.<BR><BR>
	/// 		
	/// 		
	/// 		<LI>An existing list property named <TT>Z</TT> in object
	/// 		<TT>X</TT> has the <CODE>ITEM_ID</CODE> of some object <TT>Y</TT> in
	/// 		it, and we can query for the that person/list relationship.
	/// 		
	/// 		<P>	For example, a Change Request list named "Set Requests" is to be
	/// 		found as item property &#8220;0x10002&#8221; within Change
	/// 		Request items.  We can query for every change request item whose
	/// 		"Set Requests" list contains a specific Tracker item ID — the
	/// 		result of the query would be all the change requests that
	/// 		"contain" that item in their "set."
	/// 		<BR><BR>
	/// 		
	/// 		
	/// 		
	/// 		<LI type="number">An item property could be an <CODE>integer</CODE> that is
	/// 		somehow the <I>primary key</I> for another table; lists are generally
	/// 		of this type, as described above.
	/// 		
	/// 		<P>	For example, a Change Request property named "Priority" is an
	/// 		integer. Its value may range from 0 to 3, one for each priority
	/// 		value. We may query a standard change requests view for all change
	/// 		requests whose Priority is outside some range on the basis of this
	/// 		integer relationship: <CODE>"Priority &lt; 1 OR Priority &gt;
	/// 		3"</CODE>
	/// 	</OL>
	/// 	
	/// </remarks>
	/// <seealso cref="">Query
	///
	/// </seealso>
	public class QueryPart
	{
		/// <summary>Test for less than Server object</summary>
		public const int REL_LESSTHAN = 1;
		/// <summary>Test for less than or equal to Server object</summary>
		public const int REL_LESSOREQUAL = 2;
		/// <summary>Test for equal to Server object</summary>
		public const int REL_EQUAL = 3;
		/// <summary>Test for greater than or equal to Server object</summary>
		public const int REL_GREATEROREQUAL = 4;
		/// <summary>Test for greater than Server object</summary>
		public const int REL_GREATERTHAN = 5;
		/// <summary>Test for not equal to Server object</summary>
		public const int REL_NOTEQUAL = 6;
		
		// Constants corresponding to relational operators "over"
		// date ranges:  "last n days/weeks" and "older than n
		// days/weeks."  These constants are meaningless for non-
		// datetime types.  This API interprets date/time offsets as
		// where value == current time - this-specified-value.
		//
		/// <summary>Test for last n days against Server object</summary>
		public const int REL_LASTDAYS = 9;
		/// <summary>Test for last n weeks against Server object</summary>
		public const int REL_LASTWEEKS = 10;
		/// <summary>Test for older n days against Server object</summary>
		public const int REL_OLDERDAYS = 11;
		/// <summary>Test for older n weeks against Server object</summary>
		public const int REL_OLDERWEEKS = 12;
		
		// Constants corresponding to relational operators of
		// a textual nature.  These constants are meaningless for non-
		// text types.
		//
		/// <summary>Test if Server object contains a string</summary>
		public const int REL_TEXTSEARCH = 65536;
		/// <summary>Test if Server object starts with a string</summary>
		public const int REL_STARTTEXT = 131072;
		/// <summary>Test if Server object ends with a string</summary>
		public const int REL_ENDTEXT = 196608;
		
		// These constants are used to flags boolean flags used by
		// the constructors.
		//
		private const int FLAG_IgnoreCase = 1048576;
		private const int FLAG_IgnoreTimePart = 16777216;

		// Instance variables for the implementation.
		private int m_ID = -1;
		private int m_relation;
		private bool m_ignoreCase;
		private bool m_ignoreTime;
		private int m_propertyID;
		private Variant m_value;

		/// <summary>
		/// query and validate compare these tokens with == and != against the data's class, so a
		/// value matches only when its class is exactly one of them. LONG_CLASS holds the class of
		/// java.lang.Integer, the type that queryLong's casts expect.
		/// </summary>
		private static readonly java.lang.Class LONG_CLASS = java.lang.Class.FromType(typeof(java.lang.Integer));
		private static readonly java.lang.Class DOUBLE_CLASS = java.lang.Class.FromType(typeof(java.lang.Double));
		private static readonly java.lang.Class TIME_CLASS = java.lang.Class.FromType(typeof(OLEDate));
		private static readonly java.lang.Class TEXT_CLASS = java.lang.Class.FromType(typeof(System.String));
		private static readonly java.lang.Class BINARY_CLASS = java.lang.Class.FromType(typeof(sbyte[]));
		private static readonly java.lang.Class IDARRAY_CLASS = java.lang.Class.FromType(typeof(int[]));

		/// <summary>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </summary>
		/// <remarks>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </remarks>
		/// <param name="property">A Property to be queried. The value to which a
		/// <BR><CB>QueryPart</CB> of the resulting view evaluates will be compared
		/// with the <CB><I>value</I></CB> argument below.
		/// </param>
		/// <param name="relation">A type of relational comparison. Any Server of the
		/// form:
		/// <BR><BR><CB>property.get()</CB> <CB><I>relation</I></CB>
		/// <CB><I>value</I></CB>
		/// <BR><BR>
		/// <BR><CB>Relation</CB>'s valid values are defined in the API.
		/// </param>
		/// <param name="value">A value to which the argument's relation will be tested.
		/// </param>
		/// <seealso cref="">Property
		/// </seealso>
		
		public QueryPart(int propertyID, int relation, int value) : base()
		{
			init(propertyID, relation, new Variant(value));
		}
		
		public QueryPart(int propertyID, int relation, double value) : base()
		{
			// A Double value serves as a day count for the recency relations. Example: 3.0 with
			// REL_LASTDAYS keeps items at most 3.0 days old when evaluated.
			init(propertyID, relation, new Variant(value));
		}
		
		/// <summary>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </summary>
		/// <remarks>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </remarks>
		/// <param name="ignoreTime">A boolean value sets whether or not the time will be
		/// considered in query results. True means dates will be compared without
		/// consideration of time; false means dates will be compared with time.
		/// </param>
		/// <seealso cref="QueryPart(int,int,double) QueryPart(int propertyID, int relation, double value)
		///
		/// </seealso>
		public QueryPart(int propertyID, int relation, double value, bool ignoreTime) : base()
		{
			init(propertyID, relation, new Variant(value));
			// The flag is set after init; validate does not read it, so the order has no effect on
			// the check.
			m_ignoreTime = ignoreTime;
		}
		
		/// <summary>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </summary>
		/// <remarks>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </remarks>
		/// <param name="ignoreTime">A boolean value sets whether or not the time will be
		/// considered in query results. True means dates will be compared without
		/// consideration of time; false means dates will be compared with time.
		/// </param>
		/// <param name="property">
		/// </param>
		/// <param name="relation">
		/// </param>
		/// <param name="value">
		/// </param>
		/// <seealso cref="">OLEDate
		/// </seealso>
		/// <seealso cref="QueryPart(int,int,double) QueryPart(int propertyID, int relation, double value)
		///
		/// </seealso>
		public QueryPart(int propertyID, int relation, OLEDate value, bool ignoreTime) : base()
		{
			// A null value is passed to Assert.nullArgument before init wraps it in a Variant. The
			// String, sbyte[] and int[] constructors follow the same pattern.
			if (value == null)
			{
				Assert.nullArgument("OLEDate");
			}
			init(propertyID, relation, new Variant(value));
			m_ignoreTime = ignoreTime;
		}
		
		/// <summary>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </summary>
		/// <remarks>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </remarks>
		/// <param name="caseSensitive">When <B>true</B>, queries against
		/// the <B>QueryPart</B> will be case-sensitive; otherwise, queries
		/// will be case-insenstive.<BR>This argument gets ignored for non-text types.
		/// </param>
		/// <seealso cref="QueryPart(int,int,double) QueryPart(int propertyID, int relation, double value)
		///
		/// </seealso>
		public QueryPart(int propertyID, int relation, System.String value, bool caseSensitive) : base()
		{
			bool b = true;
			if (value == null)
			{
				Assert.nullArgument("String", "value");
			}
			init(propertyID, relation, new Variant(value));
			// XOR with true inverts the argument, so the stored flag is the opposite of
			// caseSensitive. Passing true stores false, and string comparisons then keep case.
			m_ignoreCase = caseSensitive ^ b;
		}
		
		/// <summary>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </summary>
		/// <remarks>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </remarks>
		/// <seealso cref="QueryPart(int,int,double) QueryPart(int propertyID, int relation, double value)
		///
		/// </seealso>
		public QueryPart(int propertyID, int relation, sbyte[] value) : base()
		{
			if (value == null)
			{
				Assert.nullArgument("byte[]");
			}
			init(propertyID, relation, new Variant(value));
		}
		
		/// <summary>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </summary>
		/// <remarks>Create a QueryPart for the given Property and (relation, value) pair.
		/// 
		/// </remarks>
		/// <param name="value">When <B>Property</B> is
		/// a list type (i.e., <CODE>Property.isListType() == true</CODE>), queries
		/// against the <B>QueryPart</B> are comparisons against the entire
		/// "value" of the list: a unique sequence of ID values. To query
		/// against strings, like the name of a lists, use a different,
		/// non-list property ID.
		/// <P>	However, for compatibility with other list types supported by the
		/// API, use a list instead of the specialized class.
		/// </param>
		/// <seealso cref="QueryPart(int,int,double) QueryPart(int propertyID, int relation, double value)
		///
		/// </seealso>
		public QueryPart(int propertyID, int relation, int[] value) : base()
		{
			if (value == null)
			{
				Assert.nullArgument("int[]");
			}
			init(propertyID, relation, new Variant(value));
		}
		
		/// <summary>
		/// Copies this instance.
		/// </summary>
		/// <returns></returns>
		public virtual QueryPart copyQueryPart()
		{
			QueryPart queryPart = new QueryPart();
			// A copy always starts with ID -1. Because isEqualTo compares m_ID, a copy of a part
			// read from a Command with any other ID is not isEqualTo its source.
			queryPart.m_ID = - 1;
			queryPart.m_relation = m_relation;
			queryPart.m_ignoreCase = m_ignoreCase;
			queryPart.m_ignoreTime = m_ignoreTime;
			queryPart.m_propertyID = m_propertyID;
			queryPart.m_value = null;
			if (m_value != null)
			{
				// When the source has no value the copy keeps null, and validate below then
				// reports it through Assert.internalError.
				queryPart.m_value = new Variant(m_value);
			}
			// Internal-mode validation, so an invalid relation/type pair carried over from the
			// source reaches Assert.internalError instead of IllegalArgumentException.
			queryPart.validate(false);
			return queryPart;
		}
		
		/// <summary>Returns a qualification debugging string.
		/// </summary>
		/// <remarks>Returns a qualification debugging string. Should not be parsed
		/// externally, as its syntax may change.
		/// 
		/// </remarks>
		public override System.String ToString()
		{
			return toDebugString();
		}
		
		/// <summary>Returns a qualification debugging string.
		/// </summary>
		/// <remarks>Returns a qualification debugging string. Should not be parsed
		/// externally, as its syntax may change.
		/// 
		/// </remarks>
		public virtual System.String toDebugString()
		{
			// Example: property 11 with REL_EQUAL begins [ propID=0xb "==" and is followed by the
			// value's ToString and any flag notes.
			return "[ propID=0x" + System.Convert.ToString(m_propertyID, 16) + " \"" + relationString(m_relation) + "\" " + m_value.ToString() + (m_ignoreCase ? ", ignore case" : "") + (m_ignoreTime ? ", ignore time" : "") + "]";
		}
		
		
		/// <summary>Evaluates the <B>QueryPart</B> against a <B>Item</B>.
		/// </summary>
		/// <remarks>Evaluates the <B>QueryPart</B> against a <B>Item</B>.
		/// 
		/// <P>	The relation, value, and the Item's property are tested, and
		/// the evaluation is returned.
		/// 
		/// </remarks>
		/// <param name="item">The <B>Item</B> to which this <B>QueryPart</B>
		/// will apply.
		/// 
		/// </param>
		/// <returns>True if the <B>Item</B> conforms to the
		/// <B>QueryPart</B> instance, false otherwise.
		/// 
		/// </returns>
		/// <seealso cref="#evaluateAgainst">
		/// </seealso>
		/// <seealso cref="QueryPart">
		///
		/// </seealso>
		public virtual bool evaluate(Item item)
		{
			Property property = item.getType().propertyForPID(m_propertyID);
			// The property ID is resolved through the item's type to a Property. The item value is
			// then fetched by that property's name, not by its ID.
			System.Object itemValue = item.get(property.getName());
			
			// The item's value is the left operand and the stored value the right one. Example:
			// REL_LESSTHAN with a stored 10 selects items whose value is below 10.
			return query(itemValue, m_value.getData(), m_relation, m_ignoreCase, m_ignoreTime);
		}
		
		/// <summary>Evaluates the <B>QueryPart</B> against an <B>Object</B>.
		/// </summary>
		/// <remarks>Evaluates the <B>QueryPart</B> against an <B>Object</B>.
		/// 
		/// <P>	The relation and the value are tested against the the parameter,
		/// and the evaluation is returned.
		/// 
		/// </remarks>
		/// <param name="value">The value to
		/// which this <B>QueryPart</B>
		/// will apply.
		/// 
		/// </param>
		/// <returns>True if the Variant conforms to the
		/// <B>QueryPart</B> instance, false otherwise.
		/// 
		/// </returns>
		/// <seealso cref="#evaluate">
		/// </seealso>
		/// <seealso cref="QueryPart">
		///
		/// </seealso>
		public virtual bool evaluateAgainst(System.Object value)
		{
			// This works like evaluate, except that the caller supplies the left-hand value
			// directly.
			return query(value, this.m_value.getData(), m_relation, m_ignoreCase, m_ignoreTime);
		}
		
		/// <summary>Get the comparison relation for this query.
		/// </summary>
		/// <remarks>Get the comparison relation for this query.
		/// 
		/// </remarks>
		/// <returns>A valid relation for
		/// StarTeam queries.
		/// </returns>
		/// <seealso cref="#setRelation">
		/// </seealso>
		/// <seealso cref="QueryPart">
		///
		/// </seealso>
		public virtual int getRelation()
		{
			return m_relation;
		}
		
		/// <summary>Set the comparison relation for this query.
		/// </summary>
		/// <remarks>Set the comparison relation for this query.
		/// 
		/// </remarks>
		/// <param name="relation">
		/// </param>
		/// <seealso cref="#getRelation">
		/// </seealso>
		/// <seealso cref="QueryPart">
		///
		/// </seealso>
		public virtual void  setRelation(int relation)
		{
			m_relation = relation;
			// validate reads m_relation from the field, so the assignment has to come first.
			validate(true);
		}
		
		
		
		
		/// <summary>Validate the relation against the object's type.
		/// </summary>
		/// <remarks>Validate the relation against the object's type.
		/// 
		/// </remarks>
		private void  validate(bool bForPublicAPI)
		{
			// This overload checks that a value is present; the static overload checks the
			// relation against the data's class.
			if (m_value == null)
			{
				Assert.internalError("QueryPart.validate(), m_value=null");
			}
			validate(m_value.getData(), m_relation, bForPublicAPI);
		}
		
		/// <summary>Validate the relation against the object's type.
		/// </summary>
		/// <remarks>Validate the relation against the object's type.
		/// 
		/// </remarks>
		private static void  validate(System.Object value, int relation, bool bForPublicAPI)
		{
			if (value == null)
			{
				Assert.internalError("QueryPart.validate(), value=null");
			}
			java.lang.Class valueType = ObjectImpl.getClass(value);
			System.String s;
			
			// The six plain comparisons accept every value type, including String, sbyte[] and
			// int[]. The recency relations need an OLEDate or Double, and the text relations need
			// a String. With bForPublicAPI true, a mismatch or an unknown relation throws
			// IllegalArgumentException. With false, each such case breaks out of the switch to the
			// Assert.internalError below.
			switch (relation)
			{
				
				case REL_LESSTHAN: 
				case REL_LESSOREQUAL: 
				case REL_EQUAL: 
				case REL_GREATEROREQUAL: 
				case REL_GREATERTHAN: 
				case REL_NOTEQUAL: 
					return;
				
				case REL_LASTDAYS: 
				case REL_LASTWEEKS: 
				case REL_OLDERDAYS: 
				case REL_OLDERWEEKS: 
					if (valueType != TIME_CLASS && valueType != DOUBLE_CLASS)
					{
						if (bForPublicAPI)
						{
							// LIST_FMT joins the relation names two at a time into one list string
							// for the error message.
							s = Res.formatKey(ResIDs.LIST_FMT, new System.Object[] { "REL_LASTDAYS", "REL_LASTWEEKS" });
							s = Res.formatKey(ResIDs.LIST_FMT, new System.Object[] { s, "REL_OLDERDAYS" });
							s = Res.formatKey(ResIDs.LIST_FMT, new System.Object[] { s, "REL_OLDERWEEKS" });
							throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.QUERY_VALUE_INVALID_FOR_DATETIME_RELATION_FMT, new System.Object[] { s, valueType.getName() }));
						}
						else
						{
							break;
						}
					}
					return;
				
				case REL_TEXTSEARCH: 
				case REL_STARTTEXT: 
				case REL_ENDTEXT: 
					if (valueType != TEXT_CLASS)
					{
						if (bForPublicAPI)
						{
							s = Res.formatKey(ResIDs.LIST_FMT, new System.Object[] { "REL_TEXTSEARCH", "REL_STARTTEXT" });
							s = Res.formatKey(ResIDs.LIST_FMT, new System.Object[] { s, "REL_ENDTEXT" });
							throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.QUERY_VALUE_INVALID_FOR_TEXT_RELATION_FMT, new System.Object[] { s, valueType.getName() }));
						}
						else
						{
							break;
						}
					}
					return;
				
				default: 
					if (bForPublicAPI)
					{
						s = Res.formatKey(ResIDs.LIST_FMT, new System.Object[] { "REL_LESSTHAN", "REL_EQUAL" });
						s = Res.formatKey(ResIDs.LIST_FMT, new System.Object[] { s, "REL_GREATERTHAN" });
						throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.INVALID_QUERY_RELATION_FMT, new System.Object[] { new java.lang.Integer(relation), s }));
					}
					else
					{
						break;
					}
				}
				Assert.internalError("QueryPart.validate(), relation=" + relation + "; class=" + valueType.getName());
			}
		
		/// <summary>Determines the case sensitivity of the string query.
		/// </summary>
		/// <remarks>Determines the case sensitivity of the string query.
		/// 
		/// </remarks>
		/// <returns>True if the query check case, false otherwise.
		/// 
		/// </returns>
		/// <seealso cref="#setIgnoreCase">
		/// </seealso>
		public virtual bool isIgnoreCase()
		{
			return m_ignoreCase;
		}
		
		/// <summary>Sets the case sensitivity of the next string query.
		/// </summary>
		/// <remarks>Sets the case sensitivity of the next string query.
		/// 
		/// <P><B>QueryPart</B>s default to case-sensitive comparisons. Defining the
		/// case of the next comparison may allow evaluation speed improvements.
		/// 
		/// </remarks>
		/// <param name="ignore">If this argument is <B>true</B> the next query
		/// is case-suensitive. If this argument is <B>false</B>,
		/// the next query is case-insensitive.
		/// </param>
		/// <seealso cref="#getIgnoreCase">
		/// </seealso>
		public virtual void  setIgnoreCase(bool ignore)
		{
			// No validation is done here, in setIgnoreTime or in setPropertyID. A value of true
			// makes queryString lower-case both strings before comparing. The flags travel in the
			// op mask whatever the value type.
			m_ignoreCase = ignore;
		}
		
		/// <summary>Determines the Date case sensitivity of the query.
		/// </summary>
		/// <remarks>Determines the Date case sensitivity of the query.
		/// 
		/// </remarks>
		/// <returns>True if the query check case, false otherwise.
		/// 
		/// </returns>
		/// <seealso cref="#setIgnoreTime">
		/// </seealso>
		public virtual bool isIgnoreTime()
		{
			return m_ignoreTime;
		}
		
		/// <summary>Sets the Date case sensitivity of the next Date query.
		/// </summary>
		/// <remarks>Sets the Date case sensitivity of the next Date query.
		/// 
		/// </remarks>
		/// <param name="ignore">Set this argument true if the next query should be
		/// ignore the time, false if it should not ignore it.
		/// </param>
		/// <seealso cref="#isIgnoreTime">
		/// </seealso>
		public virtual void  setIgnoreTime(bool ignore)
		{
			m_ignoreTime = ignore;
		}
		
		/// <summary>Returns the <B>Property</B> ID targeted by the query.
		/// </summary>
		/// <remarks>Returns the <B>Property</B> ID targeted by the query.
		/// 
		/// </remarks>
		/// <returns>The <B>Property</B>'s ID.
		/// 
		/// </returns>
		/// <seealso cref="#setPropertyID">
		/// </seealso>
		public virtual int getPropertyID()
		{
			return m_propertyID;
		}
		
		/// <summary>Set the <B>Property</B> ID targeted by the query.
		/// </summary>
		/// <remarks>Set the <B>Property</B> ID targeted by the query.
		/// 
		/// </remarks>
		/// <param name="propertyID">The new <B>Property</B> ID.
		/// </param>
		/// <seealso cref="#getPropertyID">
		/// </seealso>
		public virtual void  setPropertyID(int propertyID)
		{
			m_propertyID = propertyID;
		}
		
		/// <summary>Returns a value for which the query is tested.
		/// </summary>
		/// <remarks>Returns a value for which the query is tested.
		/// 
		/// </remarks>
		/// <returns>A data object that may be tested in a relation
		/// to create a comparison.
		/// </returns>
		/// <seealso cref="QueryPart">
		///
		/// </seealso>
		public virtual System.Object getValue()
		{
			return m_value.getData();
		}
		
		private void  init(int propertyID, int relation, Variant value)
		{
			m_value = value;
			m_propertyID = propertyID;
			m_relation = relation;
			// Public-mode validation means an unknown relation, or one that does not fit the
			// value's type, throws IllegalArgumentException out of the constructor.
			validate(true);
		}
		
		/// <summary>
		/// Used by copyQueryPart and read, which set the fields themselves. Until then m_value is
		/// null and both flags are false.
		/// </summary>
		private QueryPart()
		{
		}
		
		internal virtual int getOpMask()
		{
			// This is the inverse of the split in readGuts. Every relation constant, up to
			// REL_ENDTEXT at 196608, stays below bit 20, so OR-ing in the flags never alters the
			// relation. Example: REL_EQUAL with both flags gives 3 | 1048576 | 16777216 =
			// 17825795.
			return m_relation | (m_ignoreCase ? FLAG_IgnoreCase : 0) | (m_ignoreTime ? FLAG_IgnoreTimePart : 0);
		}
		
		internal static QueryPart read(Command cmd)
		{
			QueryPart queryPart = new QueryPart();
			queryPart.readGuts(cmd);
			return queryPart;
		}
		
		private void  readGuts(Command cmd)
		{
			// Fields are read in the order writeGuts writes them: ID, property ID, op mask, then
			// the value. Both sides must change together.
			m_ID = cmd.readInt();
			m_propertyID = cmd.readInt();

			int opMask = cmd.readInt();
			
			m_ignoreCase = (opMask & FLAG_IgnoreCase) != 0;
			m_ignoreTime = (opMask & FLAG_IgnoreTimePart) != 0;
			// The relation sits in the low 20 bits (mask 1048575, 0xFFFFF), and the two flag bits,
			// 1048576 and 16777216, lie above them. Example: an op mask of 1179648 splits into
			// REL_STARTTEXT (131072) with ignore case set. Any other high bits in the mask are
			// dropped.
			m_relation = opMask & 1048575;
			
			m_value = Variant.read(cmd);
			
			validate(false);
		}
		
		internal virtual void  writeGuts(Command cmd)
		{
			// The check runs in internal mode before the first field is written, so an invalid
			// pair reaches Assert.internalError.
			validate(false);
			
			cmd.writeInt(m_ID);
			cmd.writeInt(m_propertyID);
			cmd.writeInt(getOpMask());
			
			m_value.writeGuts(cmd);
		}
		
		private System.String relationString(int rel)
		{
			switch (rel)
			{
				
				case REL_LESSTHAN:  return "<";
				
				case REL_LESSOREQUAL:  return "<=";
				
				case REL_EQUAL:  return "==";
				
				case REL_GREATERTHAN:  return ">";
				
				case REL_GREATEROREQUAL:  return ">=";
				
				case REL_NOTEQUAL:  return "!=";
				
				case REL_LASTDAYS:  return "last-n-days";
				
				case REL_LASTWEEKS:  return "last-n-weeks";
				
				case REL_OLDERDAYS:  return "older-n-days";
				
				case REL_OLDERWEEKS:  return "older-n-weeks";
				
				case REL_TEXTSEARCH:  return "contains";
				
				case REL_STARTTEXT:  return "starts-with";
				
				case REL_ENDTEXT:  return "ends-with";
				}
			
			// Codes without a name print in hex; for example, 7 gives "0x7".
			return "0x" + System.Convert.ToString(rel, 16);
		}
		
		private static bool query(System.Object value, System.Object against, int relation, bool ignoreCase, bool ignoreTime)
		{
			// The stored value is checked with bForPublicAPI false. A relation that does not fit
			// the stored type therefore ends in Assert.internalError rather than
			// IllegalArgumentException.
			validate(against, relation, false);
			
			java.lang.Class c;
			
			// A time item value is the one relaxed case: the stored value may be an OLEDate or a
			// Double. The relaxation runs one way only. A Double item value against an OLEDate
			// stored value fails the exact-class test below and throws through
			// throwIncompatibleTypesException.
			if (ObjectImpl.getClass(value) == TIME_CLASS)
			{
				c = ObjectImpl.getClass(against);
				if (c != TIME_CLASS && c != DOUBLE_CLASS)
				{
					throwIncompatibleTypesException(value, against);
				}
			}
			else if (ObjectImpl.getClass(against) != ObjectImpl.getClass(value))
			{
				throwIncompatibleTypesException(value, against);
			}
			
			java.lang.Class valueClass = ObjectImpl.getClass(value);
			
			if (valueClass == LONG_CLASS)
				return queryLong(((java.lang.Integer) value).intValue(), ((java.lang.Integer) against).intValue(), relation);
			else if (valueClass == DOUBLE_CLASS)
			{
				// Recency relations are handled only in queryTime. With a Double item value they
				// reach queryDouble, whose switch has no case for them, and end in its
				// Assert.internalError.
				return queryDouble(((java.lang.Double) value).doubleValue(), ((java.lang.Double) against).doubleValue(), relation);
			}
			else if (valueClass == TIME_CLASS)
			{
				double d;
				if (ObjectImpl.getClass(against) == DOUBLE_CLASS)
				{
					d = ((java.lang.Double) against).doubleValue();
				}
				else
				{
					d = ((OLEDate) against).getDoubleValue();
				}
				return queryTime(((OLEDate) value).getDoubleValue(), d, relation, ignoreTime);
			}
			else if (valueClass == TEXT_CLASS)
				return queryString(((System.String) value), ((System.String) against), relation, ignoreCase);
			else if (valueClass == BINARY_CLASS)
				return queryBinary(((sbyte[]) value), ((sbyte[]) against), relation);
			else if (valueClass == IDARRAY_CLASS)
				return queryIDArray(((int[]) value), ((int[]) against), relation);
			// Reached only when the item value's class is none of the six class tokens.
			Assert.internalError("QueryPart.query(), class=" + valueClass.getName());
			
			return false;
		}
		
		private static void  throwIncompatibleTypesException(System.Object a, System.Object b)
		{
			System.String an = ObjectImpl.getClass(a).getName();
			System.String bn = ObjectImpl.getClass(b).getName();
			throw new java.lang.IllegalArgumentException(Res.formatKey(ResIDs.QUERY_INCOMPATIBLE_TYPES_FMT, new System.Object[] { an, bn }));
		}
		
		private static bool queryBinary(sbyte[] value, sbyte[] against, int relation)
		{
			// Only the sign of the Variant.compare result is used. queryIDArray maps it the same
			// way.
			int result = Variant.compare(value, against, false, false);
			switch (relation)
			{
				
				case REL_LESSTHAN:  return result < 0;
				
				case REL_LESSOREQUAL:  return result <= 0;
				
				case REL_EQUAL:  return result == 0;
				
				case REL_GREATEROREQUAL:  return result >= 0;
				
				case REL_GREATERTHAN:  return result > 0;
				
				case REL_NOTEQUAL:  return result != 0;
				}
			
			Assert.internalError("QueryPart.queryBinary(), relation=" + relation);
			return false;
		}
		
		private static bool queryIDArray(int[] value, int[] against, int relation)
		{
			int result = Variant.compare(value, against, false, false);
			switch (relation)
			{
				
				case REL_LESSTHAN:  return result < 0;
				
				case REL_LESSOREQUAL:  return result <= 0;
				
				case REL_EQUAL:  return result == 0;
				
				case REL_GREATEROREQUAL:  return result >= 0;
				
				case REL_GREATERTHAN:  return result > 0;
				
				case REL_NOTEQUAL:  return result != 0;
				}
			
			Assert.internalError("QueryPart.queryIDArray(), relation=" + relation);
			return false;
		}
		
		private static bool queryString(System.String rawValue, System.String rawAgainst, int relation, bool ignoreCase)
		{
			// ToLower uses the current culture, while every comparison below is ordinal. Case
			// folding therefore depends on the thread's culture, but matching does not.
			System.String value = (!ignoreCase) ? rawValue : rawValue.ToLower();
			System.String against = (!ignoreCase) ? rawAgainst : rawAgainst.ToLower();
			
			int result;
			
			switch (relation)
			{
				
				// An empty search string matches every value: IndexOf returns 0, and StartsWith
				// and EndsWith return true.
				case REL_TEXTSEARCH:  return value.IndexOf((System.String) against, StringComparison.Ordinal) != - 1;
				
				case REL_STARTTEXT:  return value.StartsWith(against, StringComparison.Ordinal);
				
				case REL_ENDTEXT:  return value.EndsWith(against, StringComparison.Ordinal);
				}
			// For relations "<", "<=", "==", "=>", ">":
			result = String.CompareOrdinal(value, against);
			// CompareOrdinal orders by UTF-16 code unit, so when case is kept "B" (66) sorts
			// before "a" (97).
			switch (relation)
			{
				
				case REL_LESSTHAN:  return result < 0;
				
				case REL_LESSOREQUAL:  return result <= 0;
				
				case REL_EQUAL:  return result == 0;
				
				case REL_GREATEROREQUAL:  return result >= 0;
				
				case REL_GREATERTHAN:  return result > 0;
				
				case REL_NOTEQUAL:  return result != 0;
				}
			
			Assert.internalError("QueryPart.queryString(), relation=" + relation);
			return false;
		}
		
		private static bool queryTime(double rawValue, double rawAgainst, int relation, bool ignoreTime)
		{
			double value = rawValue;
			double against = rawAgainst;
			
			// Truncating to a whole number drops the fraction of a day from both sides, so
			// 45000.75 and 45000.25 both become 45000 and compare equal. A fractional count such
			// as 2.5 also becomes 2. Only value and against are truncated; now keeps its fraction.
			// Example: an item at 45000.9 becomes 45000, and with now at 45003.5 its age is 3.5,
			// so REL_LASTDAYS with 3 fails.
			if (ignoreTime)
			{
				value = (double) com.ms.vjsharp.util.Utilities.doubleToLong(rawValue);
				against = (double) com.ms.vjsharp.util.Utilities.doubleToLong(rawAgainst);
			}
			
			// The six plain comparisons return from this switch. Only the recency relations fall
			// through to the code that reads the clock.
			switch (relation)
			{
				
				case REL_LESSTHAN:  return value < against;
				
				case REL_LESSOREQUAL:  return value <= against;
				
				case REL_EQUAL:  return value == against;
				
				case REL_GREATEROREQUAL:  return value >= against;
				
				case REL_GREATERTHAN:  return value > against;
				
				case REL_NOTEQUAL:  return value != against;
				}
			
			// The unit is one day: now - value is the item's age in days, and the week relations
			// scale the count by 7. Example: a count of 2 with REL_LASTWEEKS accepts ages up to
			// 14.0, while REL_OLDERWEEKS needs strictly more than 14.0. An item dated after now
			// has a negative age, so it passes the "last" relations and fails the "older" ones.
			// The clock is read on every evaluation, so the same part can give different answers
			// over time.
			double now = new OLEDate(java.lang.System.currentTimeMillis()).getDoubleValue();
			switch (relation)
			{
				
				case REL_LASTDAYS: 
					return now - value <= against;
				
				case REL_LASTWEEKS: 
					return now - value <= (against * 7.0);

				case REL_OLDERDAYS: 
					return now - value > against;

				case REL_OLDERWEEKS: 
					return now - value > (against * 7.0);
				}
			
			Assert.internalError("QueryPart.queryTime(), relation=" + relation);
			return false;
		}
		
		private static bool queryDouble(double value, double against, int relation)
		{
			switch (relation)
			{
				
				case REL_LESSTHAN:  return value < against;
				
				case REL_LESSOREQUAL:  return value <= against;
				
				case REL_EQUAL:  return value == against;
				
				case REL_GREATEROREQUAL:  return value >= against;
				
				case REL_GREATERTHAN:  return value > against;
				
				// With a NaN on either side, every comparison above is false and only REL_NOTEQUAL
				// is true.
				case REL_NOTEQUAL:  return value != against;
				}
			
			Assert.internalError("QueryPart.queryDouble(), relation=" + relation);
			return false;
		}
		
		private static bool queryLong(int value, int against, int relation)
		{
			switch (relation)
			{
				
				case REL_LESSTHAN:  return value < against;
				
				case REL_LESSOREQUAL:  return value <= against;
				
				case REL_EQUAL:  return value == against;
				
				case REL_GREATEROREQUAL:  return value >= against;
				
				case REL_GREATERTHAN:  return value > against;
				
				case REL_NOTEQUAL:  return value != against;
				}
			
			Assert.internalError("QueryPart.queryLong(), relation=" + relation);
			return false;
		}
		
		internal virtual bool isEqualTo(QueryPart other)
		{
			if (other == null)
			{
				return false;
			}
			// m_ID takes part, so two parts with the same condition but different IDs are unequal.
			// For sbyte[] and int[] values Object.Equals is reference identity, not an
			// element-by-element comparison.
			return m_ID == other.m_ID && getRelation() == other.getRelation() && isIgnoreCase() == other.isIgnoreCase() && isIgnoreTime() == other.isIgnoreTime() && getPropertyID() == other.getPropertyID() && getValue().Equals(other.getValue());
		}
	}
}
