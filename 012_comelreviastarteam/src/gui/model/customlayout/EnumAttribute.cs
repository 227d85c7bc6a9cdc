/*
 * An attribute descriptor whose value must be one of a fixed list of words, compared without
 * regard to case. The constructor lowercases the list once. validateValue lowercases the candidate
 * and scans the list, throwing RuntimeException for null, non-string or unlisted values. parse
 * validates and then returns lowercased text, so stored values are always lowercase. serialize
 * writes the stored object back in its string form.
 */
using System;
using com.ms.vjsharp.lang;

namespace com.elrevia.starteam.gui.model.customlayout
{
	public class EnumAttribute : ElementInfo.ElementAttribute
	{
		private const string ATTRIBUTE_NOT_NULL_FORMAT = "Attribute: {0} may not be null.";
		
		private const string ATTRIBUTE_STRING_FORMAT = "Attribute: {0} must be a String.";
		
		private const string UNRECOGNIZED_FORMAT = "Unrecognized value found for attribute {0}: {1}";
		
		private string[] m_possible=null;
		

		/// <summary>
		/// An empty list makes every value invalid, because validateValue then finds no match and
		/// throws.
		/// </summary>
		public EnumAttribute(string name, string[] possible):base(name)
		{
			
			
			int i;
			int count = possible.Length;
            m_possible = new string[count];
            
			for (i = 0; i < possible.Length; i++)
                m_possible[i] = com.ms.vjsharp.lang.StringImpl.toLowerCase(possible[i]);
		}
		
		public override bool storeAsElementAttribute()
		{
			return true;
		}
		
		public override void  validateValue(System.Object value)
		{
			if (value == null)
			{
				throw new java.lang.RuntimeException(java.text.MessageFormat.format(ATTRIBUTE_NOT_NULL_FORMAT, new System.Object[] { getName() }));
			}
			if (!(value is System.String))
			{
				throw new java.lang.RuntimeException(java.text.MessageFormat.format(ATTRIBUTE_STRING_FORMAT, new System.Object[] { getName() }));
			}
			// Example: "Etched" becomes "etched" and matches BORDER's list of "none", "solid" and
			// "etched".
			string lowerValue = com.ms.vjsharp.lang.StringImpl.toLowerCase((string) value);
			for (int i = 0; i < m_possible.Length; i++)
			{
				if (com.ms.vjsharp.lang.StringImpl.equals(lowerValue, m_possible[i]))
				{
					return ;
				}
			}
			throw new java.lang.RuntimeException(java.text.MessageFormat.format(UNRECOGNIZED_FORMAT, new System.Object[] { getName(), value }));
		}
		
		public override System.Object parse(String value)
		{
			// Validation runs first, so a null value throws the not-null message before ToString
			// is reached.
			validateValue(value);
			return StringImpl.toLowerCase(value.ToString());
		}
		
		public override System.String serialize(System.Object value)
		{
			return com.ms.vjsharp.lang.ObjectImpl.toString(value);
		}
	}
}
