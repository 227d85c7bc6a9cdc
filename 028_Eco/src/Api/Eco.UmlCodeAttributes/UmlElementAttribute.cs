using System;

namespace Eco.UmlCodeAttributes
{
	/// <summary>
	/// Marks a class, property or method as an element of the model. The optional meta type names
	/// what the element is when that is not plain from the code ("Package", "Association",
	/// "AssociationEnd"); Index is the member's place among the class's members, Id the element's
	/// id in the model file.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Enum, AllowMultiple = false, Inherited = false)]
	public sealed class UmlElementAttribute : Attribute
	{
		private readonly string m_MetaType;
		private string m_Id;
		private int m_Index = -1;

		public UmlElementAttribute()
		{
		}

		public UmlElementAttribute(string metaType)
		{
			m_MetaType = metaType;
		}

		public string MetaType
		{
			get { return m_MetaType; }
		}

		public string Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}

		/// <summary>-1 when not given.</summary>
		public int Index
		{
			get { return m_Index; }
			set { m_Index = value; }
		}
	}
}
