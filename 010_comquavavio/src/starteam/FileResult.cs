namespace com.quavavio.starteam
{
	/// <summary>Holds the keywords of a file.</summary>
	public class FileResult
	{
		private Keyword[] m_keywords;

		/// <summary>
		/// The array is kept as given; getKeywords returns that same array.
		/// </summary>
		internal FileResult(Keyword[] keywords)
		{
			m_keywords = keywords;
		}

		/// <returns>The keywords.</returns>
		public virtual Keyword[] getKeywords()
		{
			return m_keywords;
		}
	}
}
