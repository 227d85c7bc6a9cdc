namespace Eco.UmlRt
{
	/// <summary>
	/// A tag the framework reads from a model: its name and, for tags with a fixed choice of
	/// values, the values a model may give it (the first one is the default).
	/// </summary>
	public sealed class TaggedValueDefinition
	{
		private readonly string m_Tag;
		private readonly string[] m_AllValues;

		public TaggedValueDefinition(string tag, params string[] allValues)
		{
			m_Tag = tag;
			m_AllValues = allValues;
		}

		public string Tag
		{
			get { return m_Tag; }
		}

		public string[] AllValues
		{
			get { return (string[])m_AllValues.Clone(); }
		}

		public string DefaultValue
		{
			get { return m_AllValues.Length > 0 ? m_AllValues[0] : string.Empty; }
		}
	}
}
