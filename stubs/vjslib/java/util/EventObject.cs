// Stand-in for the `vjslib` runtime's java.util.EventObject.
namespace java.util
{
	public class EventObject
	{
		protected object source;

		/// <summary>An event from source, which may not be null.</summary>
		public EventObject(object source)
		{
			if (source == null)
				throw new java.lang.IllegalArgumentException("null source");
			this.source = source;
		}

		public virtual object getSource()
		{
			return source;
		}

		public override string ToString()
		{
			return GetType().FullName + "[source=" + source + "]";
		}
	}
}
