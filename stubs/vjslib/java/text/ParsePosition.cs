// Stand-in for the `vjslib` runtime's java.text.ParsePosition.
namespace java.text
{
	/// <summary>Where a parse starts, and after it where it stopped.</summary>
	public class ParsePosition
	{
		private int index;
		private int errorIndex = -1;

		public ParsePosition(int index) { this.index = index; }

		public virtual int getIndex() { return index; }
		public virtual void setIndex(int index) { this.index = index; }
		public virtual void setErrorIndex(int index) { errorIndex = index; }
	}
}
