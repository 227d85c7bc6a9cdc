namespace com.elrevia.starteam.gui
{
	using System.Windows.Forms;

	using com.quavavio.starteam;

	public partial class CustomTextControl
	{
		/// <summary>
		/// Whether the text differs from the value it was filled with; with doChange an edited
		/// text, integer or number property takes the typed value. A number that does not parse
		/// throws ParseException.
		/// </summary>
		public override bool doUpdateOfValue(Item it, bool doChange)
		{
			if (!isPropertyControl() || m_currentProp == null)
				return false;
			string text = ((TextBox) getControl()).Text;
			if (text.Equals(m_initText))
				return false;
			if (doChange)
			{
				switch (m_currentProp.getTypeCode())
				{
					case Property.Types.TEXT:
						it.put(m_currentProp.getName(), text);
						break;
					case Property.Types.INT32:
						it.put(m_currentProp.getName(), new java.lang.Integer((int) getDoubleValueImpl().doubleValue()));
						break;
					case Property.Types.FLOAT64:
						it.put(m_currentProp.getName(), getDoubleValueImpl());
						break;
					default:
						return false;
				}
			}
			return true;
		}
	}
}
