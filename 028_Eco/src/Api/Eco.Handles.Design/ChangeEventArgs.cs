using System;

namespace Eco.Handles.Design
{
	public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);

	/// <summary>The events one dispatch of the context controller carries.</summary>
	public class ChangeEventArgs : EventArgs
	{
		private readonly DispatchEvent dispatchedEvents;

		public ChangeEventArgs(DispatchEvent dispatchedEvents)
		{
			this.dispatchedEvents = dispatchedEvents;
		}

		public DispatchEvent DispatchedEvents
		{
			get { return dispatchedEvents; }
		}
	}
}
