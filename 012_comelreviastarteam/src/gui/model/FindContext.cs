/*
 * Holds the settings for a find operation: the search text, the properties to search and whether
 * case must match. It starts with null text and properties and case matching off. Setters store
 * what they are given without checking it, so null or empty values pass straight through to
 * whatever reads them.
 */
namespace com.elrevia.starteam.gui.model {
	using System;
	using com.ms.vjsharp.lang;
	using com.quavavio.starteam;

	public class FindContext {
		private System.String m_findText;
		private com.quavavio.starteam.Property[] m_findProps;
		private bool m_match;
		
		public FindContext() {
			m_findText = null;
			m_findProps = null;
			m_match = false;
		}
		
		public virtual void setFindText(System.String text) {
			m_findText = text;
		}
		
		public virtual System.String getFindText() {
			return m_findText;
		}
		
		public virtual void setFindProps(com.quavavio.starteam.Property[] props) {
			m_findProps = props;
		}
		
		public virtual com.quavavio.starteam.Property[] getFindProps() {
			return m_findProps;
		}
		
		public virtual void setMatchCase(bool match) {
			m_match = match;
		}
		
		public virtual bool getMatchCase() {
			return m_match;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone() {
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
