namespace com.quavavio.starteam
{
	/// <summary>Result of an add file operation.</summary>
	public class AddResult : FileResult
	{
		/// <summary>Construct this result.</summary>
		internal AddResult(Keyword[] keywords) : base (keywords)
		{
		}
	}
}
