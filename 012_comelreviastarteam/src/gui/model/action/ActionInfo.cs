using System;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
namespace com.elrevia.starteam.gui.model.action
{
	/// <summary>
	/// Basically, an information collector for the things that are
	/// needed to represent an action to the user.
	/// </summary>

	public class ActionInfo
	{
		private System.String m_rawtext;
		private MnemonicText m_mnemonic;
		private System.String m_tooltip;
		
		public ActionInfo(System.String text, System.String tooltip) : base()
		{
			m_rawtext = text;
			m_tooltip = tooltip;
			m_mnemonic = new MnemonicText(text);

			// An empty tooltip is stored as null, so Equals and GetHashCode treat both the same
			// way.
			if (m_tooltip != null && m_tooltip.Length == 0)
				m_tooltip = null;
		}
		
		public virtual System.String getText()
		{
			return m_rawtext;
		}
		
		public virtual System.String getDisplayText()
		{
			return m_mnemonic.getText();
		}
		
		public virtual char getMnemonic()
		{
			return m_mnemonic.getMnemonic();
		}
		
		public virtual int getMnemonicIndex()
		{
			return m_mnemonic.getMnemonicIndex();
		}
		
		/// <summary>
		/// Returns the tooltip for this action; in the case
		/// where we return empty string, its up to the user to do something
		/// with that; this is useful, because Swing Actions take it upon
		/// themselves to do something very stupid when it comes to
		/// automatically generating localized tooltips, which, in this case,
		/// would break functionality stuff...
		/// </summary>
		
		public virtual System.String getToolTip()
		{
			return m_tooltip;
		}
		
		public override System.String ToString()
		{
			java.lang.StringBuffer b = new java.lang.StringBuffer();
			b.append("ActionInfo[");
			b.append("rawtext=\"" + m_rawtext + "\", " + "tt=\"" + m_tooltip + "\"");
			b.append("]");
			return b.ToString();
		}
		
		/// <summary>
		/// Hash that allows null; null gives 0.
		/// </summary>
		private int ohash(System.Object o)
		{
			if (o == null)
				return 0;

			return o is string ? ((string)o).GetHashCode() : o.GetHashCode();
		}
		
		private bool objectsEqual(System.Object a, System.Object b)
		{
			if (a == null)
			{
				if (b == null)
					return true;
				return false;
			}
			else
			{
				if (b == null)
					return false;
				return a.Equals((System.Object) b);
			}
		}
		
		/// <summary>
		/// The mnemonic is left out because it comes from the raw text.
		/// </summary>
		public override int GetHashCode()
		{
			return ohash(m_rawtext) + ohash(m_tooltip);
		}
		
		/// <summary>
		/// Two instances are equal when raw text and tooltip are equal, nulls counting as equal.
		/// </summary>
		public override bool Equals(System.Object o)
		{
			if (o == null)
				return false;
			if (!(o is ActionInfo))
				return false;
			ActionInfo oai = (ActionInfo) o;
			
			if (!objectsEqual(this.m_rawtext, oai.m_rawtext) || !objectsEqual(this.m_tooltip, oai.m_tooltip))
				return false;
			
			return true;
		}
	} // ActionInfo
} // com.elrevia.starteam.gui.model.action
