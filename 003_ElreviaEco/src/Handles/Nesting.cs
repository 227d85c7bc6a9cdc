using System;
using System.ComponentModel;

namespace Eco.Handles
{
	/// <summary>
	/// The layout of the child lists of a nested column: their own columns and defaults. A nested
	/// column names its nesting (Column.NestingName).
	/// </summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class Nesting
	{
		private string m_Name = "";
		private bool m_AddDefaultProperties = true;
		private bool m_AddDefaultNestings;
		private bool m_AddExternalId;
		/// <summary>
		/// The columns' edits reach this nesting only through the OnChange subscription made in the
		/// constructor.
		/// </summary>
		private readonly ColumnCollection m_Columns = new ColumnCollection(null);
		private NestingCollection m_Owner;
		private string m_TypeName = "";

		public Nesting()
		{
			// Column edits count as changes of the nesting, so they are passed on to the owning
			// collection.
			m_Columns.OnChange += new EventHandler(ColumnsChanged);
		}

		internal void SetOwner(NestingCollection owner)
		{
			m_Owner = owner;
		}

		private void ColumnsChanged(object sender, EventArgs e)
		{
			Changed();
		}

		private void Changed()
		{
			// A nesting not held by a collection has no owner, and its changes notify nobody.
			if (m_Owner != null)
				m_Owner.Changed();
		}

		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyNestingName"), DefaultValue("")]
		public string Name
		{
			get { return m_Name; }
			set
			{
				// Null is stored as the empty string, so Name never returns null and setting null
				// on an empty name raises no change.
				if (value == null)
					value = "";
				if (value != m_Name)
				{
					m_Name = value;
					Changed();
				}
			}
		}

		/// <summary>The name of the rows' type as the designer recorded it; the type used is the nested column's.</summary>
		[DefaultValue("")]
		public string TypeName
		{
			get { return m_TypeName; }
			// Unlike the other properties, setting TypeName raises no change notification.
			set { m_TypeName = value == null ? "" : value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyColumns")]
		public ColumnCollection Columns
		{
			get { return m_Columns; }
		}

		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyAddDefaultProperties"), DefaultValue(true)]
		public bool AddDefaultProperties
		{
			get { return m_AddDefaultProperties; }
			set
			{
				if (value != m_AddDefaultProperties)
				{
					m_AddDefaultProperties = value;
					Changed();
				}
			}
		}

		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyAddDefaultNestings"), DefaultValue(false)]
		public bool AddDefaultNestings
		{
			get { return m_AddDefaultNestings; }
			set
			{
				if (value != m_AddDefaultNestings)
				{
					m_AddDefaultNestings = value;
					Changed();
				}
			}
		}

		[LocalizableCategory("sCategoryPresentation"), LocalizableDescription("sPropertyAddExternalId"), DefaultValue(false)]
		public bool AddExternalId
		{
			get { return m_AddExternalId; }
			set
			{
				if (value != m_AddExternalId)
				{
					m_AddExternalId = value;
					Changed();
				}
			}
		}

		public override string ToString()
		{
			return m_Name;
		}
	}
}
