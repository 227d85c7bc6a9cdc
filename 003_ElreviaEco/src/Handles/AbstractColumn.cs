using System;
using System.ComponentModel;

namespace Eco.Handles
{
	/// <summary>
	/// One property of the rows a handle renders for data binding. Every change is reported to the
	/// owning collection, so the handle rebuilds its property layout.
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public abstract class AbstractColumn
	{
		private string m_Name = "";
		private bool m_Nested;
		private string m_NestingName = "";
		private bool m_ReadOnly;
		private bool m_EventDerived;
		private ColumnCollection m_Owner;
		private string m_TypeName = "";
		private string m_NullElementRepresentation = "";

		internal void SetOwner(ColumnCollection owner)
		{
			m_Owner = owner;
		}

		protected void Changed()
		{
			if (m_Owner != null)
				m_Owner.Changed();
		}

		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyColumnName"), DefaultValue("")]
		public string Name
		{
			get { return m_Name; }
			set
			{
				if (value == null)
					value = "";
				if (value != m_Name)
				{
					m_Name = value;
					Changed();
				}
			}
		}

		/// <summary>The name of the value's type as the designer recorded it; the type used is the expression's.</summary>
		[DefaultValue("")]
		public string TypeName
		{
			get { return m_TypeName; }
			set { m_TypeName = value == null ? "" : value; }
		}

		/// <summary>The value shown for the column in the null row of a handle whose NullRowMode is Enabled.</summary>
		[LocalizableCategory("sCategoryPresentation"), DefaultValue("")]
		public string NullElementRepresentation
		{
			get { return m_NullElementRepresentation; }
			set { m_NullElementRepresentation = value == null ? "" : value; }
		}

		/// <summary>The column's value is shown as a child list (a nesting) rather than a plain value.</summary>
		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyNested"), DefaultValue(false)]
		public bool Nested
		{
			get { return m_Nested; }
			set
			{
				if (value != m_Nested)
				{
					m_Nested = value;
					Changed();
				}
			}
		}

		/// <summary>The nesting of the handle that lays out the child list; empty for the default layout.</summary>
		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyNestingName"), DefaultValue("")]
		public string NestingName
		{
			get { return m_NestingName; }
			set
			{
				if (value == null)
					value = "";
				if (value != m_NestingName)
				{
					m_NestingName = value;
					Changed();
				}
			}
		}

		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyReadOnly"), DefaultValue(false)]
		public bool ReadOnly
		{
			get { return m_ReadOnly; }
			set
			{
				if (value != m_ReadOnly)
				{
					m_ReadOnly = value;
					Changed();
				}
			}
		}

		/// <summary>The value comes from the handle's DeriveValue event (and is written back through ReverseDeriveValue).</summary>
		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyEventDerived"), DefaultValue(false)]
		public bool EventDerived
		{
			get { return m_EventDerived; }
			set
			{
				if (value != m_EventDerived)
				{
					m_EventDerived = value;
					Changed();
				}
			}
		}

		/// <summary>The OCL expression, evaluated on a row's element, that gives the column's value.</summary>
		internal abstract string EffectiveExpression { get; }

		public override string ToString()
		{
			return m_Name;
		}
	}
}
