/*
 * Parses a label in which an ampersand marks the keyboard mnemonic into the display text, the
 * mnemonic character and that character's position in the display text. The constructor stores the
 * raw text and calls cacheInfo once, so the three getters only return values cached at
 * construction.
 */
using vjsharp = System;
using com.ms.vjsharp.cor;
namespace com.elrevia.starteam.gui.model.action
{
	public class MnemonicText
	{
		virtual public string getText()
		{
			return m_displayText;
		}
		
		virtual public char getMnemonic()
		{
			return m_mnemonic;
		}
		
		virtual public int getMnemonicIndex()
		{
			return m_mnemonicIndex;
		}
		
		/// <summary>
		/// Lists the raw text, display text, mnemonic and index in one line, which helps when a
		/// parsed label looks wrong.
		/// </summary>
		public override System.String ToString()
		{
			java.lang.StringBuffer s = new java.lang.StringBuffer();
			s.append("MnemonicText[");
			s.append(new java.lang.StringBuffer().append("rawtext=\"").append(m_rawtext).ToString() + "\", text=\"" + new java.lang.StringBuffer().append(m_displayText).ToString() + "\"" + " mnemonic=" + new java.lang.StringBuffer().append(m_mnemonic).ToString() + " index=" + new java.lang.StringBuffer().append(m_mnemonicIndex).ToString());
			s.append("]");
			return s.ToString();
		}
		
		private MnemonicText()
		{
			m_rawtext = null;
			m_displayText = null;
			m_mnemonic = '\0';
			// Minus one marks "no mnemonic", and '\0' is the matching character.
			m_mnemonicIndex = - 1;
		}
		
		public MnemonicText(System.String text)
		{
			m_rawtext = null;
			m_displayText = null;
			m_mnemonic = '\0';
			m_mnemonicIndex = - 1;
			// cacheInfo reads m_rawtext, so the raw text has to be set before the call.
			m_rawtext = text;
			cacheInfo();
		}
		
		/// <summary>
		/// Walks the raw text once, using the previous character to pair ampersands. A single
		/// '&amp;' is dropped and the character after it becomes the mnemonic, at its index in the
		/// display text. A doubled "&amp;&amp;" yields one literal '&amp;'. For "Save
		/// &amp;&amp;&amp;As" the display text is "Save &amp;As", the mnemonic is 'A' and the index
		/// is 6. A trailing lone '&amp;' is dropped.
		/// </summary>
		private void  cacheInfo()
		{
			System.Text.StringBuilder newText = new System.Text.StringBuilder();
			int length = com.ms.vjsharp.lang.StringImpl.length(m_rawtext);
			char lastc = '\0';
			
			m_mnemonic = '\0';
			m_mnemonicIndex = - 1; // no mnemonic
			
			int newIndex = 0;
			for (int i = 0; i < length; i++)
            {
				char c = com.ms.vjsharp.lang.StringImpl.charAt(m_rawtext, i);
				if (c == '&')
                {
					if (lastc == '&')
                    {
						newText.Append(c);
						newIndex++;
						// Clearing c stops an escaped "&&" from pairing with the next '&'. In
						// "&&&A", the third '&' still starts a mnemonic for 'A'.
						c = '\0';
					}
				}
				else if (lastc == '&')
                {
					// Only the first mnemonic counts. In "&A&B", B is shown but not recorded.
					if (m_mnemonicIndex < 0)
                    {
						m_mnemonic = c;
						m_mnemonicIndex = newIndex;
					}
					newText.Append(c);
					newIndex++;
				}
				else
                {
					newText.Append(c);
					newIndex++;
				}
				lastc = c;
			}
			
			m_displayText = newText.ToString();
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		private System.String m_rawtext;
		private System.String m_displayText;
		private char m_mnemonic;
		private int m_mnemonicIndex;
	}
}
