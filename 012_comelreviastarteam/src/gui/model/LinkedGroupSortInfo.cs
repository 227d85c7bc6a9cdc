namespace com.elrevia.starteam.gui.model
{
	using InnerAttribute = com.ms.vjsharp.cor.InnerAttribute;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlags;
	using JavaInterfaces = com.ms.vjsharp.cor.JavaInterfaces;
	using GroupSortInfo = com.quavavio.starteam.GroupSortInfo;
	using Property = com.quavavio.starteam.Property;

	/// <summary>
	/// Group/sort information that also holds the linked Property, which the base class does not
	/// store.
	/// </summary>
	public class LinkedGroupSortInfo : GroupSortInfo
	{
		/// <summary>
		/// Public field; setProperty and direct assignment change the same value.
		/// </summary>
		[JavaFlags(0)]
		public Property m_property;

		/// <summary>
		/// Construct a new LinkedGroupSortInfo object.
		/// </summary>
		/// 
		/// <param name="propertyID">An int indicating the id of the Property which you would
		/// like to use to group or sort.</param>
		/// <param name="group">A boolean which indicates whether the view
		/// will be grouped based on the value of the property indicated by propertyID.  If
		/// group is <tt>true</tt>, the view will be grouped based on the indicated Property, if
		/// it is <tt>false</tt> the view will not be grouped.</param>
		/// <param name="ascending">A boolean which indicates whether the tool should sort view
		/// contents based on the specified Property in ascending or descending order (<tt>true</tt>
		/// means ascending, <tt>false</tt> means descending.)  Ascending order is from least to
		/// greatest (or, in the case of text fields, alphabetically first to alphabetically last).</param>
		/// <param name="property">A property, the value of which associates the file with a particular
		/// row of the View.</param>
		/// 
		/// @see Element#addPropertyToColumn
		/// @see View#createProperty
		public LinkedGroupSortInfo(bool group, int propertyID, bool ascending, Property property) : base(group, propertyID, ascending)
		{
			m_property = property;
		}

		public virtual Property getProperty()
		{
			return m_property;
		}

		public virtual void setProperty(Property property)
		{
			m_property = property;
		}
	}
}
