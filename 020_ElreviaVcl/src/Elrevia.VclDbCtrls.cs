/*
 * Binds one field of a data link's dataset to a control, and hosts a native window that paints on
 * behalf of an owning control. TFieldDataLink resolves its field from FieldName whenever the link
 * activates, its layout changes or a property-change event arrives. It then recomputes the editing
 * state, raises OnDataChange and re-checks right-to-left alignment, in that order. FModified is
 * set by Modified, cleared on each record change or editing flip, and consumed by UpdateData.
 * TPaintControl creates its window lazily on first Handle read and subclasses it, routing a small
 * message range back to the owner.
 */
namespace Elrevia.Vcl
{
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

	[TUnitNameAttribute("Elrevia.Vcl.DBCtrls")]
	public partial class TFieldDataLink : TDataLink
	{
		/// <summary>
		/// Resolved field, or null when the link is inactive or FieldName is empty.
		/// </summary>
		internal TField FField;
		internal String FFieldName;
		internal System.ComponentModel.Component FControl;
		/// <summary>
		/// Cached result of EditingChanged; Edit and the Editing property read this rather than the
		/// base link's state.
		/// </summary>
		internal Boolean FEditing;
		/// <summary>
		/// Set by Modified and cleared by SetEditing, RecordChanged and UpdateData, so it tracks
		/// unsaved control edits within the current record only.
		/// </summary>
		internal Boolean FModified;
		internal TNotifyEvent FOnDataChange;
		internal TNotifyEvent FOnEditingChange;
		internal TNotifyEvent FOnUpdateData;
		internal TNotifyEvent FOnActiveChange;
		internal bool GetCanModify()
		{
			// FField is tested before Field.CanModify so the short-circuit avoids touching a null
			// field.
			if ((ReadOnly || FField==null) || !Field.CanModify) {
				return false;
			} else {
				return true;
			}
		}
		
		internal void SetEditing(bool Value)
		{
			 if (FEditing != Value) {
				 FEditing = Value;
				// Any flip of editing discards pending modifications.
				FModified = false;
				if (FOnEditingChange!=null) FOnEditingChange.Invoke(this);
			}
		}
		
		internal void SetField(TField Value)
		{
			// Order matters: editing is recomputed before OnDataChange fires, so handlers already
			// see the new Editing value.
			if (!Object.Equals(FField, Value)) {
				FField = Value;
				EditingChanged();
				RecordChanged(null);
				UpdateRightToLeft();
			}
		}
		
		internal void SetFieldName([In] String Value)
		{
			 if (FFieldName!=Value) {
				 FFieldName = Value;
				UpdateField();
			}
		}
		
		internal void UpdateField()
		{
			if ((Active && !String.IsNullOrEmpty(FFieldName))) {
				// Clearing FField first makes SetField treat even the same field object as new, so
				// listeners are notified again after every re-resolve.
				FField = null;
				if (FControl!=null) {
					// With a control attached, the field is looked up through the control rather
					// than directly by name on the dataset.
					SetField(Db.GetFieldProperty(DataSource.DataSet, FControl, FFieldName));
				} else {
					SetField(DataSource.DataSet.FieldByName(FFieldName));
				}
			} else {
				SetField(null);
			}
		}
		
		internal void UpdateRightToLeft()
		{
			 if ((FControl!=null && FControl is TWinControl)) {
				TWinControl Control = (TWinControl)FControl;
				// Compares one bit of the window long at index -20 with the alignment the field
				// wants and sends message 45107 only when they disagree; e.g. bit set and field
				// not right-aligned gives a send.
				if (Control.IsRightToLeft()) {
					bool RightAligned = (Windows.GetWindowLong(Control.Handle, (-20)) & 4096)==4096;
					bool FieldRightAligned = DBCtrls.DBUseRightToLeftAlignment(FControl as TControl, Field);
					if (((RightAligned && !FieldRightAligned) || (!RightAligned && FieldRightAligned))) {
						Control.Perform(45107u, 0, 0);
					}
				}
			}
		}
		
		protected internal override void ActiveChanged()
		{
			UpdateField();
			if (FOnActiveChange!=null) FOnActiveChange.Invoke(this);
		}
		
		protected internal override void DataEvent(TDataEvent Event, Object Info)
		{
			base.DataEvent(Event, Info);
			if (Event==TDataEvent.dePropertyChange) {
				// A true Info re-resolves the field with notifications; false only drops the
				// reference, without raising any event.
				if ((bool)Info) {
					UpdateField();
				} else {
					FField = null;
				}
			}
		}
		
		protected internal override void EditingChanged()
		{
			 // Editing is true only if the dataset is editing and this field can be modified.
			 SetEditing((base.Editing && CanModify));
		}
		
		protected internal override void FocusControl(ref TField Field)
		{
			// The parameter shadows the Field property; focus moves only when it names this link's
			// field and the control can take focus.
			if ((Field!=null && Field.Equals(FField) && FControl is TWinControl && (FControl as TWinControl).CanFocus())) {
				(FControl as TWinControl).SetFocus();
			}
		}
		
		protected internal override void LayoutChanged()
		{
			UpdateField();
		}
		
		protected internal override void RecordChanged(TField Field)
		{
			// A null Field means the whole record changed, which also counts as a change to this
			// link's field.
			if ((Field==null || Field.Equals(FField))) {
				if (FOnDataChange!=null) FOnDataChange.Invoke(this);
				FModified = false;
			}
		}
		
		protected internal override void UpdateData()
		{
			if (FModified) {
				// The pending flag is cleared even when no field or handler exists, so unsaved
				// edits are dropped then.
				if (Field!=null && FOnUpdateData!=null) {
					FOnUpdateData.Invoke(this);
				}
				FModified = false;
			}
		}
		
		public TFieldDataLink()
		{
			VisualControl = true;
		}

		public bool Edit()
		{ 
			if (CanModify) base.Edit();
			 // Returns the resulting editing state, which stays false when the field cannot be
			 // modified.
			 return FEditing;
		}
		
		public void Modified()
		{
			FModified = true;
		}
		
		public void Reset()
		{
			RecordChanged(null);
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool CanModify
		{
			get
			{
				 return GetCanModify();
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public System.ComponentModel.Component Control
		{
			get
			{
				return FControl;
			}
			set
			{
				FControl = value;
			}
		}
		
		[System.ComponentModel.Browsable(false)]
		public bool Editing
		{
			get
			{
				 return FEditing;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TField Field
		{
			get
			{
				 return FField;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public String FieldName
		{
			get
			{
				 return FFieldName;
			}
			[param: In]
			set
			{
				 SetFieldName(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnDataChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Adding replaces any earlier handler, so at most one is held; removing clears it
				// only if the same delegate is passed.
				FOnDataChange = value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnDataChange==value) FOnDataChange = null;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnEditingChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FOnEditingChange = value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnEditingChange==value) FOnEditingChange = null;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnUpdateData
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FOnUpdateData = value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnUpdateData==value) FOnUpdateData = null;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public event TNotifyEvent OnActiveChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FOnActiveChange = value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				if (FOnActiveChange==value) FOnActiveChange = null;
			}
		}
		static TFieldDataLink()
		{
			// Forces the DBCtrls unit's static initialization before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCtrls).TypeHandle);
		}
	}
	[TUnitNameAttribute("Elrevia.Vcl.DBCtrls")]
	public class TPaintControl : IDisposable
	{
		internal TWinControl FOwner;
		internal String FClassName;
		internal THwndWrapper FHandle;
		internal IntPtr FDefWindowProc;
		internal bool FCtl3dButton;
		protected internal bool Disposed_;
		/// <summary>
		/// Creates the window on first call or after DestroyHandle, then returns the cached handle.
		/// </summary>
		[return: HWND]
		internal uint GetHandle()
		{
			 uint result;
			if (FHandle==null) {
				FHandle = new THwndWrapper();
			}
			if (FHandle.Handle==0) {
				FHandle.FObjInstance = WinUtils.MakeObjectInstance(new TWndMethod(WndProc));
				 TCreateParams Params = new TCreateParams();
				((IWinControl)FOwner).CreateParams(ref Params);
				// Clears two bits from the owner's style before creation.
				Params.Style = ((uint)Params.Style & (4294967295-(uint)(0x00100000|0x00200000)));
				FHandle.Handle = Windows.CreateWindowEx(Params.ExStyle, FClassName, ((TControl)FOwner).GetText(), Params.Style|0x10000000, Params.X, Params.Y, Params.Width, Params.Height, Forms.Application.Handle, 0, WinUtils.HInstance(), IntPtr.Zero);
				// The previous window procedure is saved before being replaced, because WndProc
				// forwards unhandled messages to it.
				FDefWindowProc = (IntPtr)Windows.GetWindowLong(FHandle.Handle, (-4));
				Windows.SetWindowLong(FHandle.Handle, (-4), FHandle.FObjInstance);
				// Passes the owner's font handle to the new window.
				Windows.SendMessage(FHandle.Handle, 48u, (int)((IControl)FOwner).GetFont().Handle, 1);
			}
			 result = FHandle.Handle;
			return result;
		}
		
		/// <summary>
		/// Destroying the handle makes the next Handle read rebuild the window with the new
		/// setting.
		/// </summary>
		internal void SetCtl3DButton(bool Value)
		{
			DestroyHandle();
			FCtl3dButton = Value;
		}
		
		internal void WndProc(ref TMessage Message)
		{
			// Messages 48434 through 48440 go to the owner; all others reach the window's saved
			// procedure.
			if ((Message.Msg>=48434 && Message.Msg<=48440)) {
				Message.Result = ((TControl)FOwner).Perform((uint)Message.Msg, Message.WParam, Message.LParam);
			} else {
				Message.Result = Windows.CallWindowProc(FDefWindowProc, FHandle.Handle, (uint)Message.Msg, Message.WParam, Message.LParam);
			}
		}
		
		public TPaintControl(TWinControl AOwner, [In] String ClassName)
		{
			FOwner = AOwner;
			FClassName = ClassName;
		}

		public virtual void Dispose()
		{
			 // Guarded so repeated Dispose calls destroy the handle once.
			 if (!Disposed_) {
				DestroyHandle();
				Disposed_ = true;
			}
		}
		
		public void DestroyHandle()
		{
			 if (FHandle!=null) {
				if (FHandle.Handle!=0) {
					Windows.DestroyWindow(FHandle.Handle);
				}
				// Handle and object instance are reset even if no window existed, letting
				// GetHandle start over.
				FHandle.Handle = 0;
				if (FHandle.FObjInstance!=null) {
					WinUtils.FreeObjectInstance(FHandle.FObjInstance);
				}
				FHandle.FObjInstance = IntPtr.Zero;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool Ctl3DButton
		{
			get
			{
				 return FCtl3dButton;
			}
			set
			{
				 SetCtl3DButton(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public uint Handle
		{
			[return: HWND]
			get
			{
				 return GetHandle();
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		public TClass ClassType()
		{
			 return TObjectHelper.ClassType(this);
		}
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TPaintControl()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBCtrls).TypeHandle);
		}
	}
}
