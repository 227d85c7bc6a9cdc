namespace Eco.ModelLayer
{
	/// <summary>An OCL expression of the model (a guard or a constraint body): its text.</summary>
	public class Expression
	{
		private readonly string body;

		public Expression(string body)
		{
			this.body = body == null ? string.Empty : body;
		}

		public string Body { get { return body; } }

		public override string ToString() { return body; }
	}
}
