namespace Elrevia.Vcl
{
	// The accessor methods of TFieldDataLink's events, which the controls call to attach their
	// handlers (an assignment: a link has one handler for each event).
	public partial class TFieldDataLink
	{
		public TNotifyEvent get_OnDataChange() { return FOnDataChange; }

		public void set_OnDataChange(TNotifyEvent Value) { FOnDataChange = Value; }

		public TNotifyEvent get_OnEditingChange() { return FOnEditingChange; }

		public void set_OnEditingChange(TNotifyEvent Value) { FOnEditingChange = Value; }

		public TNotifyEvent get_OnUpdateData() { return FOnUpdateData; }

		public void set_OnUpdateData(TNotifyEvent Value) { FOnUpdateData = Value; }

		public TNotifyEvent get_OnActiveChange() { return FOnActiveChange; }

		public void set_OnActiveChange(TNotifyEvent Value) { FOnActiveChange = Value; }
	}
}
