using System;
using System.ComponentModel;

namespace Eco.Handles
{
	/// <summary>A column whose value is an OCL expression evaluated on the row's element.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class OclColumn : AbstractColumn
	{
		private string m_Expression = "";

		public OclColumn()
		{
		}

		public OclColumn(string name, string expression)
		{
			Name = name;
			Expression = expression;
		}

		[LocalizableCategory("sCategoryOCL"), LocalizableDescription("sPropertyExpression"), DefaultValue("")]
		[Editor("Elrevia.Eco.Handles.Design.OclEditorWakeup, Elrevia.Eco.Handles.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public string Expression
		{
			get { return m_Expression; }
			set
			{
				// Null is stored as the empty string, so setting null on an empty expression
				// raises no change.
				if (value == null)
					value = "";
				if (value != m_Expression)
				{
					m_Expression = value;
					Changed();
				}
			}
		}

		/// <summary>
		/// The column is evaluated with its expression exactly as set.
		/// </summary>
		internal override string EffectiveExpression
		{
			get { return m_Expression; }
		}
	}
}
