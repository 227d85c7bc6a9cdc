namespace Eco.Handles.Design
{
	/// <summary>
	/// The one design-time manager of the handles' contexts on the forms open in the IDE; it tells
	/// its listeners what happened to them.
	/// </summary>
	public sealed class ContextController
	{
		private static readonly ContextController instance = new ContextController();

		private ContextController()
		{
		}

		public static ContextController Instance
		{
			get { return instance; }
		}

		/// <summary>Raised after each dispatch of context events.</summary>
		public event ChangeEventHandler ContextEvent;

		/// <summary>Tells the listeners what happened to the contexts.</summary>
		internal void Dispatch(DispatchEvent events)
		{
			ChangeEventHandler handler = ContextEvent;
			if (handler != null)
				handler(this, new ChangeEventArgs(events));
		}
	}
}
