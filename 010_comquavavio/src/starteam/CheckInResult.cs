namespace com.quavavio.starteam
{
	/// <summary>Result of a check-in operation.</summary>
	public class CheckInResult : FileResult
	{
		/// <summary>Construct this result.</summary>
		internal CheckInResult(Keyword[] keywords) : base (keywords)
		{
		}
	}
}
